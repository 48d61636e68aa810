/*
 * Looks up the assistant screen under the shared game canvas, then its TrainingTreeContainer and
 * that container's TrainingOptions child; each named child must exist, because reading gameObject
 * from a missing Find result throws.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Facebook.Unity;
using UnityEngine.Networking;

namespace cyberio {
	public class AssistantScreen : FacilitiesTechTree {
		public AssistantScreen ()
		{
		}

		public void drawAssistantScreen(){
			Game game = Game.instance;
			GameObject gameCanvas = UI.GetInstance().gameCanvas;
			GameObject assistantScreen = gameCanvas.transform.Find("assistantScreen").gameObject;
			GameObject trainingTreeContainer = assistantScreen.transform.Find("TrainingTreeContainer").gameObject;
			GameObject trainingOptions = trainingTreeContainer.transform.Find("TrainingOptions").gameObject;
		}
	}
}
