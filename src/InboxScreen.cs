using UnityEngine;
using UnityEngine.UI;

namespace cyberio {
    /// <summary>
    /// The inbox, drawn into the home screen's inbox block: the unread count and a row a message
    /// (its date and text), newest first; a row opens its message.
    /// </summary>
    public class InboxScreen {
        public void DrawInboxOverviewScreen() {
            Transform inbox = UI.screens[UI.Screens.OVERVIEW].transform.Find("RightElements/Inbox/InboxContainer");
            ManagedClub club = Game.instance.ManagedClub[Game.instance.g_currUser];
            UI.GetInstance().UpdateCountBlob(inbox.Find("Inbox/Blob").gameObject, club.messages.FindAll(m => !m.Read).Count);
            Transform rows = inbox.Find("Messages");
            for (int i = 0; i < club.messages.Count; i++) {
                Message message = club.messages[club.messages.Count - 1 - i];
                Transform row = rows.Find("Message" + i);
                row.gameObject.SetActive(true);
                row.Find("Date").GetComponent<Text>().text = Helpers.FormatShortDateForVersion(message.Date);
                row.Find("Text").GetComponent<Text>().text = message.Text;
                row.Find("Unread").gameObject.SetActive(!message.Read);
                int index = club.messages.Count - 1 - i;
                row.GetComponent<Button>().onClick.RemoveAllListeners();
                row.GetComponent<Button>().onClick.AddListener(delegate { UI.GetInstance().ReadMessage(index); });
            }
            // Rows left from a longer inbox are hidden.
            for (int i = club.messages.Count; i < rows.childCount; i++) rows.GetChild(i).gameObject.SetActive(false);
        }
    }
}
