using System.Collections;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace AlvaRix.Domain
{
    /// <summary>
    ///     ビデオエリアデザインを表す
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class VideoAreaDesignGroup : IEnumerable<VideoAreaDesign>
    {
        /// <summary>
        ///     Gets or sets the video area designs.
        /// </summary>
        public List<VideoAreaDesign> VideoAreaDesigns { get; set; }

        /// <summary>
        ///     BRIVIRIODesignGroupのコンストラクタ
        /// </summary>
        /// <param name="videoAreaDesigns">The video area designs.</param>
        public VideoAreaDesignGroup(List<VideoAreaDesign> videoAreaDesigns)
        {
            // The list is kept by reference, not copied. Passing null is accepted here, but
            // enumerating then throws NullReferenceException.
            VideoAreaDesigns = videoAreaDesigns;
        }

        /// <summary>
        ///     Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>A <see cref="T:System.Collections.Generic.IEnumerator`1" /> that can be used to iterate through the collection.</returns>
        public IEnumerator<VideoAreaDesign> GetEnumerator()
        {
            // This is the list's own enumerator, so adding or removing designs while enumerating
            // throws InvalidOperationException.
            return ((IEnumerable<VideoAreaDesign>)VideoAreaDesigns).GetEnumerator();
        }

        /// <summary>
        ///     Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="T:System.Collections.IEnumerator" /> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)VideoAreaDesigns).GetEnumerator();
        }
    }
}
