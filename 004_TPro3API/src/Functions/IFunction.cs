namespace TPro3API.Functions
{
    /// <summary>
    /// A function the service runs: read, create, update, delete, upsert, if or createsettlement.
    /// </summary>
    public interface IFunction
    {
    }
}
