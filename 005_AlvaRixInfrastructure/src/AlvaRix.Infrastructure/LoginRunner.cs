/*
 * Logs a user in to a device and returns the session ID. Login posts a form-style string of time,
 * user id and hex-encoded password to a fixed property path, waits for the reply, then pulls the
 * session ID from it.
 */
using System;
using System.Text.RegularExpressions;

namespace AlvaRix.Infrastructure
{
    public class LoginRunner
    {
        const string SessionIDPattern = "SessionID=[a-zA-Z0-9]+";

        DeviceHttpClient Client { get; set; }

        string PrppertyName { get; } = "property/login_info.json";

        public LoginRunner(DeviceHttpClient client)
        {
            Client = client;
        }

        public string Login(string user_id, string password)
        {
            var time = DateTimeOffset.UtcNow;

            var timeString = $"time={time.ToUnixTimeMilliseconds()}";
            var userIdString = "user_id=" + user_id;
            var formatedPassword = Domain.LoginHelper.FormatPassword(password);
            var passwordString = "password=" + formatedPassword;

            // For example, time 123, user "u" and password "ab" give
            // "time=123&user_id=u&password=6162".
            var request = string.Join("&", new string[] { timeString, userIdString, passwordString });

            // The true flag makes the client wait for the reply message.
            var receiveMessage = Client.Post(PrppertyName, request, null, true);

            return ExtractSessionID(receiveMessage);
        }

        string ExtractSessionID(string receiveMessage)
        {
            // Without a match the value is empty, so an empty string is returned.
            return Regex.Match(receiveMessage, SessionIDPattern).Value.Replace("SessionID=", "");
        }
    }
}
