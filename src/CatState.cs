/// <summary>
/// Lists six cat states, from walking through flying, hanging, ragdoll and restoring.
/// </summary>
public enum CatState
{
    Walk,
    Prepare,
    Fly,
    Hang,
    Ragdoll,
    Restoring
}
