/*
 * Cloud save state: up to date, out of date or offline.
 */
namespace cyberio {
    public enum SaveCloudStatus {
        UpToDate,
        OutOfDate,
        Offline
    }
}
