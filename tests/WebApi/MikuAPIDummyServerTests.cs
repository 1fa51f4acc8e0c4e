/*
 * Checks that the dummy server passes a call through to the wrapped client until a local handler
 * is set, after which the handler answers instead.
 */
using System.Collections;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class MikuAPIDummyServerTests
{
    /// <summary>
    /// Drains an API coroutine synchronously, so its callbacks have run before the assertions.
    /// </summary>
    static void Run(IEnumerator e) { while (e.MoveNext()) { } }

    static IEnumerator Answer(MikuAPIDummyServer.GetUserInfoAPIRequest request)
    {
        // Echoes the requested USERID, so the test can tell that the answer came from this
        // handler.
        request.Success(new GetUserInfoAPIResponse { USTATUS = new U_STATUS { USERID = request.USERID, UUID = "local" }, RESULT = new RESULT(200, "", "1.0") });
        yield break;
    }

    [Fact]
    public void LocalHandlerAnswersAndOtherCallsGoToTheWrappedClient()
    {
        var inner = new MikuAPIDummy();
        inner.SetDummySuccess("GetUserInfoAPI", new ArrayList { new U_STATUS { USERID = 1, UUID = "inner" }, new RESULT(200, "", "1.0") });
        var server = new MikuAPIDummyServer(inner);
        GetUserInfoAPIResponse got = null;

        Run(server.GetUserInfoAPI(3, "u", "t", r => got = r));
        Assert.Equal("inner", got.USTATUS.UUID);

        // Replacing the logic delegate switches the same call over to the local handler.
        server.GetUserInfoAPILogic = Answer;
        Run(server.GetUserInfoAPI(3, "u", "t", r => got = r));
        Assert.Equal("local", got.USTATUS.UUID);
        Assert.Equal(3, got.USTATUS.USERID);
    }
}
