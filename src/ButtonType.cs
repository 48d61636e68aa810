/// <summary>
/// The pitch buttons. Global namespace: MatchPowerBar.cs has no namespace and no using.
/// </summary>
public enum ButtonType
{
    Unset,
    ThroughBall,
    Pass,
    Shoot,
    SwitchPlayer,
    Tackle,
    Slide
}
