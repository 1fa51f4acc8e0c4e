/*
 * Checks that the dummy API client answers calls from values registered beforehand, or reports a
 * registered error instead of succeeding.
 */
using System.Collections;
using Xunit;

// Inside a namespace, so that the program's BrireFen.WebApi tables come before the global tables of the same names.
namespace Tests;

using BrireFen.WebApi;

public class MikuAPIDummyTests
{
    static void Run(IEnumerator e) { while (e.MoveNext()) { } }

    [Fact]
    public void AnswersFromRegisteredValues()
    {
        var api = new MikuAPIDummy();
        // The list supplies the response's status and result, which the assertions below read
        // back.
        api.SetDummySuccess("GetUserInfoAPI", new ArrayList { new U_STATUS { USERID = 7, UUID = "u7" }, new RESULT(200, "", "1.0") });
        GetUserInfoAPIResponse got = null;
        Run(api.GetUserInfoAPI(7, "u7", "t1", r => got = r));
        Assert.Equal(7, got.USTATUS.USERID);
        Assert.Equal("u7", got.USTATUS.UUID);
        Assert.Equal(200, got.RESULT.CODE);
    }

    [Fact]
    public void ReportsTheRegisteredError()
    {
        var api = new MikuAPIDummy();
        // Once an error is registered, the call goes to the error callback with its type, message
        // and scene, and not to the success callback.
        api.SetDummyError(new RpcoderError(RpcoderError.MAINTENANCE, "closed", "Title"));
        string seen = null;
        bool succeeded = false;
        Run(api.GetUserInfoAPI(7, "u7", "t1", r => succeeded = true, (type, message, scene) => seen = type + "/" + message + "/" + scene, null, null));
        Assert.False(succeeded);
        Assert.Equal("MAINTENANCE/closed/Title", seen);
    }
}
