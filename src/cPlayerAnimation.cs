namespace cyberio
{
    /// <summary>
    /// An animation the engine asks for, at match time <c>time</c>.
    /// </summary>
    public class cPlayerAnimation
    {
        public cPlayer player;
        public PlayerAnimation animation;
        public float time;
        public float power;
        public v3d targetPos;

        public cPlayerAnimation(cPlayer player, PlayerAnimation animation, float time)
        {
            this.player = player;
            this.animation = animation;
            this.time = time;
        }
    }
}
