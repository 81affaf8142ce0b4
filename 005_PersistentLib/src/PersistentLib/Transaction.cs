namespace PersistentLib
{
    /// <summary>
    /// A database transaction, as the factory's transaction members and events name it. No factory
    /// here opens one (the base factory refuses transactions), so it holds nothing.
    /// </summary>
    public class Transaction
    {
    }
}
