/*
 * Delegate type for callbacks that receive a completed Unity WWW response.
 */
using UnityEngine;

namespace cyberio {
    public delegate void AjaxRequestWWWCallback(WWW response);
}
