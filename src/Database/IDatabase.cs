namespace TelteTor.Database
{
    /// <summary>
    /// A SQLite database file of the program: its connection string, and whether Create made it.
    /// </summary>
    public interface IDatabase
    {
        string ConnString { get; }

        bool IsNew { get; }
    }
}
