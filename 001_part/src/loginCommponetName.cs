/// <summary>
/// Slots of the Login scene's GetCommponent list: login button, root, panel, name input, password
/// input.
/// </summary>
public enum loginCommponetName
{
    index0,
    index1,
    index2,
    index3,
    index4,
}
