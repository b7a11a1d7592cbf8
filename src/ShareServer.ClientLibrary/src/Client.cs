/*
 * Declares an empty public class with no members or behavior.
 */
namespace ShareServer.ClientLibrary
{
    public class Client
    {
    }
}
