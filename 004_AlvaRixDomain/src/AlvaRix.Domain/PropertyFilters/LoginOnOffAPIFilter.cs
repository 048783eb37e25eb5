/*
 * Rebuilds the login settings request so that its first two values are the connection's user and
 * formatted password. Validate lets this happen only when the first value[] entry in the request
 * is empty.
 */
using System.Linq;
using System.Text.RegularExpressions;

namespace AlvaRix.Domain
{
    /// <summary>
    /// ログイン設定の無効値送信を防止するAPIフィルター実装クラスです
    /// ※init時にvalue[]=が無いとLoginサービスサーバー上で例外が発生します。
    /// </summary>
    class LoginOnOffAPIFilter : IIDKPropertyAPIFilter
    {
        public BRIVIRIOPropertyAPIFilterResult Filter(ConnectionDestinationInfoDto dto, string dataString)
        {
            var data = BRIVIRIOPropertyAPIData.Create(dataString);
            var id = data.Command_id;

            var newValues = new[] { dto.LoginInformation.User, LoginHelper.FormatPassword(dto.LoginInformation.Password)};
            // The first two current values are replaced and the rest keep their order. For
            // example, [a, b, c] becomes [user, formattedPassword, c].
            var newValue = newValues.Concat(data.CurrentValue.Skip(2)).ToArray();

            // The port and the empty-port flag are copied over so that the rebuilt request keeps
            // the original port behaviour.
            var newPort = data.Port;
            var isSendingEmptyPort = data.IsSendingemptyPort;

            var result = new BRIVIRIOPropertyAPIData(id, newValue, newPort, isSendingEmptyPort);

            return new BRIVIRIOPropertyAPIFilterResult(BRIVIRIOPropertyAPIFilterResultType.Formatted, result.ToString());
        }

        public bool Validate(ConnectionDestinationInfoDto dto, string propertyName, string dataString)
        {
            if (propertyName != "property/systemsettings/login_setting.json")
            {
                return false;
            }

            // Only the first value[] match is examined. If there is no match at all, indexing [0]
            // throws.
            var newValue = Regex.Matches(dataString, "value%5B%5D=[^&]*")[0].Value.Replace("value%5B%5D=", "");

            return string.IsNullOrEmpty(newValue);
        }
    }
}
