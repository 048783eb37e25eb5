/*
 * Maps each ResolutionType to a display ID and to its pixel width and height, and builds a
 * DisplayRatio from those two sizes. ToID, GetHorizontal and GetVertical are three parallel
 * switches, so a member added to one needs matching cases in the others, and the width and height
 * written into most IDs must agree with the two size lookups. ToID throws ArgumentException for a
 * value it does not list; the size lookups throw InvalidOperationException for Auto and return -1
 * for a value they do not list. GetAspect calls both size lookups, so it throws for Auto as well.
 */
using System;

namespace BRIVIRIO.Product
{
	public static class ResolutionTypeExtension
	{
		/// <summary>
		/// Labels follow two styles: name@rate(WxH) for computer formats, and lines with rate for
		/// broadcast ones, some carrying no pixel size at all.
		/// </summary>
		public static string ToID(this ResolutionType target)
		{
			switch (target)
			{
			// Auto has a label here but no size in the lookups below.
			case ResolutionType.Auto:
				return "Auto";
			case ResolutionType.VGA_60:
				return "VGA@60(640x480)";
			case ResolutionType.XGA_60:
				return "XGA@60(1024x768)";
			case ResolutionType.SVGA_60:
				return "SVGA@60(800x600)";
			case ResolutionType.WXGA_60_1280_768:
				return "WXGA@60(1280x768)";
			case ResolutionType.WXGA_60_1280_800:
				return "WXGA@60(1280x800)";
			// The 1280x960 in this label matches GetHorizontal 1280 and GetVertical 960.
			case ResolutionType.Quad_VGA_60:
				return "Quad-VGA@60(1280x960)";
			case ResolutionType.SXGA_60:
				return "SXGA@60(1280x1024)";
			// These two WXGA types differ only in width, 1360 against 1366, both 768 high.
			case ResolutionType.WXGA_60_1360_768:
				return "WXGA@60(1360x768)";
			case ResolutionType.WXGA_60_1366_768:
				return "WXGA@60(1366x768)";
			case ResolutionType.SXGA_PLUS_60:
				return "SXGA+@60(1400x1050)";
			case ResolutionType.WXGA_PLUS_60:
				return "WXGA+@60(1440x900)";
			case ResolutionType.WXGA_PLUS_PLUS_60:
				return "WXGA++@60(1600x900)";
			case ResolutionType.UXGA_60:
				return "UXGA@60(1600x1200)";
			case ResolutionType.WSXGA_PLUS_60:
				return "WSXGA+@60(1680x1050)";
			case ResolutionType.VESAHD_60:
				return "VESAHD@60(1920x1080)";
			case ResolutionType.WUXGA_60:
				return "WUXGA@60(1920x1200)";
			case ResolutionType.QWXGA_60:
				return "QWXGA@60(2048x1152)";
			case ResolutionType.WQHD_60:
				return "WQHD@60(2560x1440)";
			case ResolutionType.WQXGA_60:
				return "WQXGA@60(2560x1600)";
			// The 480p and 576p labels carry a 720 width; the 720p and 1080 labels after them
			// carry none, so their sizes live only in the lookups.
			case ResolutionType.HD480p_59:
				return "480p@59(720x480)";
			case ResolutionType.HD576p_50:
				return "576p@50(720x576)";
			case ResolutionType.HD720p_50:
				return "720p 50Hz";
			case ResolutionType.HD720p_59:
				return "720p 59Hz";
			case ResolutionType.HD720p_59_94:
				return "720p 59.94Hz";
			case ResolutionType.HD720p_60:
				return "720p 60Hz";
			case ResolutionType.HD1080i_50:
				return "1080i 50Hz";
			case ResolutionType.HD1080i_59:
				return "1080i 59Hz";
			case ResolutionType.HD1080i_59_94:
				return "1080i 59.94Hz";
			case ResolutionType.HD1080i_60:
				return "1080i 60Hz";
			case ResolutionType.HD1080p_50:
				return "1080p 50Hz";
			case ResolutionType.HD1080p_59:
				return "1080p 59Hz";
			case ResolutionType.HD1080p_59_94:
				return "1080p 59.94Hz";
			case ResolutionType.HD1080p_60:
				return "1080p 60Hz";
			// The 2048 group is 2048x1080 at five rates, 24 to 60.
			case ResolutionType.HD2048_24:
				return "2048x1080 24Hz";
			case ResolutionType.HD2048_25:
				return "2048x1080 25Hz";
			case ResolutionType.HD2048_30:
				return "2048x1080 30Hz";
			case ResolutionType.HD2048_50:
				return "2048x1080 50Hz";
			case ResolutionType.HD2048_60:
				return "2048x1080 60Hz";
			// Two 2160p families: 3840 wide here, 4096 wide from HD2160p_4096_23 on, both 2160
			// high.
			case ResolutionType.HD2160p_23:
				return "2160p 23Hz(3840x2160)";
			case ResolutionType.HD2160p_24:
				return "2160p 24Hz(3840x2160)";
			case ResolutionType.HD2160p_25:
				return "2160p 25Hz(3840x2160)";
			case ResolutionType.HD2160p_29:
				return "2160p 29Hz(3840x2160)";
			case ResolutionType.HD2160p_30:
				return "2160p 30Hz(3840x2160)";
			case ResolutionType.HD2160p_50:
				return "2160p 50Hz(3840x2160)";
			case ResolutionType.HD2160p_59:
				return "2160p 59Hz(3840x2160)";
			case ResolutionType.HD2160p_4096_23:
				return "2160p 23Hz(4096x2160)";
			case ResolutionType.HD2160p_4096_24:
				return "2160p 24Hz(4096x2160)";
			case ResolutionType.HD2160p_4096_25:
				return "2160p 25Hz(4096x2160)";
			case ResolutionType.HD2160p_4096_29:
				return "2160p 29Hz(4096x2160)";
			case ResolutionType.HD2160p_4096_30:
				return "2160p 30Hz(4096x2160)";
			case ResolutionType.HD2160p_4096_50:
				return "2160p 50Hz(4096x2160)";
			case ResolutionType.HD2160p_4096_59:
				return "2160p 59Hz(4096x2160)";
			// An unlisted value throws rather than returning a placeholder label.
			default:
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// result starts at -1 and is returned unchanged for any value no case matches.
		/// </summary>
		public static int GetHorizontal(this ResolutionType target)
		{
			int result = -1;
			switch (target)
			{
			// Auto has no fixed size; the throw also ends GetAspect and Resolution.GetDPI.
			case ResolutionType.Auto:
				throw new InvalidOperationException();
			case ResolutionType.VGA_60:
				result = 640;
				break;
			// Case order differs from ToID, SVGA before XGA, which has no effect on which case
			// runs.
			case ResolutionType.SVGA_60:
				result = 800;
				break;
			case ResolutionType.XGA_60:
				result = 1024;
				break;
			case ResolutionType.WXGA_60_1280_768:
				result = 1280;
				break;
			case ResolutionType.WXGA_60_1280_800:
				result = 1280;
				break;
			case ResolutionType.Quad_VGA_60:
				result = 1280;
				break;
			case ResolutionType.SXGA_60:
				result = 1280;
				break;
			case ResolutionType.WXGA_60_1360_768:
				result = 1360;
				break;
			case ResolutionType.WXGA_60_1366_768:
				result = 1366;
				break;
			case ResolutionType.SXGA_PLUS_60:
				result = 1400;
				break;
			case ResolutionType.WXGA_PLUS_60:
				result = 1440;
				break;
			case ResolutionType.WXGA_PLUS_PLUS_60:
				result = 1600;
				break;
			case ResolutionType.UXGA_60:
				result = 1600;
				break;
			case ResolutionType.WSXGA_PLUS_60:
				result = 1680;
				break;
			// VESAHD_60 and the broadcast 1080 types share width 1920; WUXGA_60 does too but is
			// 1200 high.
			case ResolutionType.VESAHD_60:
				result = 1920;
				break;
			case ResolutionType.WUXGA_60:
				result = 1920;
				break;
			case ResolutionType.QWXGA_60:
				result = 2048;
				break;
			// Example: WQHD_60 gives 2560 here and 1440 from GetVertical, a 16:9 pair.
			case ResolutionType.WQHD_60:
				result = 2560;
				break;
			case ResolutionType.WQXGA_60:
				result = 2560;
				break;
			case ResolutionType.HD480p_59:
				result = 720;
				break;
			case ResolutionType.HD576p_50:
				result = 720;
				break;
			case ResolutionType.HD720p_50:
				result = 1280;
				break;
			case ResolutionType.HD720p_59:
				result = 1280;
				break;
			case ResolutionType.HD720p_59_94:
				result = 1280;
				break;
			case ResolutionType.HD720p_60:
				result = 1280;
				break;
			// Interlaced and progressive 1080 entries return the same width; the rate plays no
			// part in the size.
			case ResolutionType.HD1080i_50:
				result = 1920;
				break;
			case ResolutionType.HD1080i_59:
				result = 1920;
				break;
			case ResolutionType.HD1080i_59_94:
				result = 1920;
				break;
			case ResolutionType.HD1080i_60:
				result = 1920;
				break;
			case ResolutionType.HD1080p_50:
				result = 1920;
				break;
			case ResolutionType.HD1080p_59:
				result = 1920;
				break;
			case ResolutionType.HD1080p_59_94:
				result = 1920;
				break;
			case ResolutionType.HD1080p_60:
				result = 1920;
				break;
			case ResolutionType.HD2048_24:
				result = 2048;
				break;
			case ResolutionType.HD2048_25:
				result = 2048;
				break;
			case ResolutionType.HD2048_30:
				result = 2048;
				break;
			case ResolutionType.HD2048_50:
				result = 2048;
				break;
			case ResolutionType.HD2048_60:
				result = 2048;
				break;
			// All 3840 entries differ only in rate, which this lookup ignores.
			case ResolutionType.HD2160p_23:
				result = 3840;
				break;
			case ResolutionType.HD2160p_24:
				result = 3840;
				break;
			case ResolutionType.HD2160p_25:
				result = 3840;
				break;
			case ResolutionType.HD2160p_29:
				result = 3840;
				break;
			case ResolutionType.HD2160p_30:
				result = 3840;
				break;
			case ResolutionType.HD2160p_50:
				result = 3840;
				break;
			case ResolutionType.HD2160p_59:
				result = 3840;
				break;
			// The 4096 entries share 2160 height with the 3840 ones, so only width separates the
			// two families.
			case ResolutionType.HD2160p_4096_23:
				result = 4096;
				break;
			case ResolutionType.HD2160p_4096_24:
				result = 4096;
				break;
			case ResolutionType.HD2160p_4096_25:
				result = 4096;
				break;
			case ResolutionType.HD2160p_4096_29:
				result = 4096;
				break;
			case ResolutionType.HD2160p_4096_30:
				result = 4096;
				break;
			case ResolutionType.HD2160p_4096_50:
				result = 4096;
				break;
			case ResolutionType.HD2160p_4096_59:
				result = 4096;
				break;
			}
			return result;
		}

		/// <summary>
		/// Follows GetHorizontal case for case: InvalidOperationException for Auto and -1 for an
		/// unmatched value.
		/// </summary>
		public static int GetVertical(this ResolutionType target)
		{
			int result = -1;
			switch (target)
			{
			case ResolutionType.Auto:
				throw new InvalidOperationException();
			case ResolutionType.VGA_60:
				result = 480;
				break;
			case ResolutionType.SVGA_60:
				result = 600;
				break;
			case ResolutionType.XGA_60:
				result = 768;
				break;
			case ResolutionType.WXGA_60_1280_768:
				result = 768;
				break;
			case ResolutionType.WXGA_60_1280_800:
				result = 800;
				break;
			// 1280x960 is a 4:3 shape, the same as VGA_60's 640x480.
			case ResolutionType.Quad_VGA_60:
				result = 960;
				break;
			// 1280x1024 is a 5:4 shape, as is HD576p_50 at 720x576.
			case ResolutionType.SXGA_60:
				result = 1024;
				break;
			case ResolutionType.WXGA_60_1360_768:
				result = 768;
				break;
			case ResolutionType.WXGA_60_1366_768:
				result = 768;
				break;
			case ResolutionType.SXGA_PLUS_60:
				result = 1050;
				break;
			case ResolutionType.WXGA_PLUS_60:
				result = 900;
				break;
			case ResolutionType.WXGA_PLUS_PLUS_60:
				result = 900;
				break;
			case ResolutionType.UXGA_60:
				result = 1200;
				break;
			case ResolutionType.WSXGA_PLUS_60:
				result = 1050;
				break;
			case ResolutionType.VESAHD_60:
				result = 1080;
				break;
			case ResolutionType.WUXGA_60:
				result = 1200;
				break;
			case ResolutionType.QWXGA_60:
				result = 1152;
				break;
			case ResolutionType.WQHD_60:
				result = 1440;
				break;
			case ResolutionType.WQXGA_60:
				result = 1600;
				break;
			// 480p keeps the 720 width from GetHorizontal, giving a 3:2 pixel grid.
			case ResolutionType.HD480p_59:
				result = 480;
				break;
			case ResolutionType.HD576p_50:
				result = 576;
				break;
			case ResolutionType.HD720p_50:
				result = 720;
				break;
			case ResolutionType.HD720p_59:
				result = 720;
				break;
			case ResolutionType.HD720p_59_94:
				result = 720;
				break;
			case ResolutionType.HD720p_60:
				result = 720;
				break;
			// 1080i entries report all 1080 lines, the same as 1080p.
			case ResolutionType.HD1080i_50:
				result = 1080;
				break;
			case ResolutionType.HD1080i_59:
				result = 1080;
				break;
			case ResolutionType.HD1080i_59_94:
				result = 1080;
				break;
			case ResolutionType.HD1080i_60:
				result = 1080;
				break;
			case ResolutionType.HD1080p_50:
				result = 1080;
				break;
			case ResolutionType.HD1080p_59:
				result = 1080;
				break;
			case ResolutionType.HD1080p_59_94:
				result = 1080;
				break;
			case ResolutionType.HD1080p_60:
				result = 1080;
				break;
			// 2048x1080 entries are 1080 high, like the broadcast 1080 types.
			case ResolutionType.HD2048_24:
				result = 1080;
				break;
			case ResolutionType.HD2048_25:
				result = 1080;
				break;
			case ResolutionType.HD2048_30:
				result = 1080;
				break;
			case ResolutionType.HD2048_50:
				result = 1080;
				break;
			case ResolutionType.HD2048_60:
				result = 1080;
				break;
			// Both 2160p families end at 2160; only the width tells them apart.
			case ResolutionType.HD2160p_23:
				result = 2160;
				break;
			case ResolutionType.HD2160p_24:
				result = 2160;
				break;
			case ResolutionType.HD2160p_25:
				result = 2160;
				break;
			case ResolutionType.HD2160p_29:
				result = 2160;
				break;
			case ResolutionType.HD2160p_30:
				result = 2160;
				break;
			case ResolutionType.HD2160p_50:
				result = 2160;
				break;
			case ResolutionType.HD2160p_59:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_23:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_24:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_25:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_29:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_30:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_50:
				result = 2160;
				break;
			case ResolutionType.HD2160p_4096_59:
				result = 2160;
				break;
			}
			return result;
		}

		/// <summary>
		/// DisplayRatio scales each side by size over its diagonal, so any common factor cancels:
		/// 1920x1080 and 16x9 give the same inches.
		/// </summary>
		public static DisplayRatio GetAspect(this ResolutionType target)
		{
			int horizontal = target.GetHorizontal();
			int vertical = target.GetVertical();
			ResolutionTypeExtension.EuclideanAlgorithm(ref horizontal, ref vertical);
			return new DisplayRatio(horizontal, vertical);
		}

		/// <summary>
		/// Orders the pair into larger and smaller. Only the path that returns true writes back,
		/// putting the larger value in value1; a false return leaves both arguments as passed, and
		/// GetAspect ignores the return value.
		/// </summary>
		private static bool EuclideanAlgorithm(ref int value1, ref int value2)
		{
			int larger = (value1 < value2) ? value2 : value1;
			int smaller = (value1 < value2) ? value1 : value2;
			int remainder = -1;
			while (smaller == 0)
			{
				remainder = larger % smaller;
				if (remainder == 0)
				{
					value1 = larger;
					value2 = smaller;
					return true;
				}
				larger = smaller;
				smaller = remainder;
			}
			return false;
		}
	}
}
