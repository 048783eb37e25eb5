/*
 * Holds a receive rule of memo, process action, command text and mask text, and exposes both texts
 * as arrays from CommandStringFormatter.ToHexStringArray.
 */
using BRIVIRIO.Product.Properties;
using BRIVIRIO.Utility;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace BRIVIRIO.Product
{
	public class ReceiveCommand
	{
		public string Memo { get; private set; }

		public ReceiveCommandProcess Process { get; private set; }

		public string Command { get; private set; }

		public string MaskData { get; private set; }

		public int CommandSize
		{
			get
			{
				// Null or empty Command gives 0 without calling the formatter; otherwise the size
				// is twice the array length, so three entries give 6.
				if (string.IsNullOrEmpty(this.Command))
				{
					return 0;
				}
				return this.CommandHexStrings.Length * 2;
			}
		}

		public string[] CommandHexStrings
		{
			get
			{
				return CommandStringFormatter.ToHexStringArray(this.Command);
			}
		}

		public string[] MaskDataHexStrings
		{
			get
			{
				return CommandStringFormatter.ToHexStringArray(this.MaskData);
			}
		}

		public ReceiveCommand(string memo, ReceiveCommandProcess process, string command, string maskdata)
		{
			this.Memo = memo;
			this.Process = process;
			this.Command = command;
			this.MaskData = maskdata;
		}

		public static ReceiveCommand Default()
		{
			// Empty memo, command and mask with the Stop action.
			return new ReceiveCommand(string.Empty, ReceiveCommandProcess.Stop, string.Empty, string.Empty);
		}
	}
}
