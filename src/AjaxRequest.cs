using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace cyberio
{
    /// <summary>
    /// Posts a form to the game's server and hands the finished WWW to the callback. Works on its own
    /// (new AjaxRequest()) as well as added to a GameObject. Every post carries the customer: when the
    /// form has no "custid", the one in PlayerPrefs "prefservercid" is added.
    /// </summary>
    public class AjaxRequest : MonoBehaviour
    {
        public const string ServerURL = "https://api.cyberio.example/ajax.php";

        public void Post(Dictionary<string, string> form, AjaxRequestWWWCallback callback)
        {
            WWWForm wwwForm = new WWWForm();
            foreach (KeyValuePair<string, string> field in form)
            {
                wwwForm.AddField(field.Key, field.Value);
            }
            if (!form.ContainsKey("custid"))
            {
                wwwForm.AddField("custid", PlayerPrefs.GetString("prefservercid"));
            }
            WWW www = new WWW(ServerURL, wwwForm);
            StartCoroutine(WaitForRequest(www, callback));
        }

        private IEnumerator WaitForRequest(WWW www, AjaxRequestWWWCallback callback)
        {
            yield return www;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log("AjaxRequest: " + www.error);
            }
            callback(www);
        }
    }
}
