/// <summary>
/// What a Citadel building does for the campaign; the value is the building's index in Store.TEMPLES.
/// </summary>
public enum Job
{
    /// <summary>The Inn, where the Copycats gather.</summary>
    Copycat = 9
}
