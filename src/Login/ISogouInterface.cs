/*
 * Declares a login operation that reports its outcome as an HTTP status code.
 */
using System.Net;
using TelteTor.Helper;


namespace TelteTor.Login
{
    interface ISogouInterface
    {
        HttpStatusCode Login();
    }
}
