/// <summary>
/// Two return styles, stand 0 and sliding 1; total is 2.
/// </summary>
public enum runner_lead_return
{
    stand = 0,
    sliding,
    total,
}
