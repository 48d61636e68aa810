namespace cyberio {
    /// <summary>
    /// The managed club's stadium as the stadium screens show it; yourGrassCut is the pitch's
    /// mowing pattern.
    /// </summary>
    public class Stadium {
        public static int yourGrassCut;
    }
}
