namespace CommonLib
{
    /// <summary>
    /// Network state written by StandaloneTypeModel (an empty writer); nothing else uses these.
    /// </summary>
    public struct NetworkData_s
    {
    }

    public enum GlobalLobbyStateEnum
    {
    }
}
