/*
 * Serializable response holding a status code, message, session id and BidStackData list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace cyberio{
	[System.Serializable]
	public class BidStackResonse{
		public int status;
		public string message;
		public string session_id;
		public List<BidStackData> data;
	}
}
