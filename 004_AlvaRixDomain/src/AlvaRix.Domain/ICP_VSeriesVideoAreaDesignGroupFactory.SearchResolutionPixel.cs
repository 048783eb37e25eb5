using System.Linq;

namespace AlvaRix.Domain
{
    internal partial class ICP_VSeriesVideoAreaDesignGroupFactory : IVideoAreaDesignGroupFactory
    {
        /// <summary>
        /// 해상도 변경시 Current 값은 Param index에 의해서 변경된다.
        /// index를 통해 계산하기 위해 잠시 숫자로 형변환 시킨다(ToInt)
        /// </summary>
        private ResolutionPixel SearchResolutionPixel(dynamic resolutionJson, int portIndex, ResolutionPixelGroup resolutionPixels)
        {
            // Current holds an index into Data rather than the resolution itself. First throws
            // InvalidOperationException when no pixel has that ID.
            int index = (int)resolutionJson.Param[portIndex].Current;
            string id = resolutionJson.Data[index].id.ToString();
            return resolutionPixels.First(s => s.ID == id);
        }     
    }
}
