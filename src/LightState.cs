/// <summary>
/// Lamp states; changeLamps lights Score/2 lamps and makes the next one flicker when the score is
/// odd.
/// </summary>
public enum LightState
{
    Lit = 0,
    Flicker = 1,
    Unlit = 2
}
