/*
 * Parses an HTML string with AngleSharp and returns the src values of script elements that carry a
 * src attribute, skipping inline scripts.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Io;
using System.Collections.Generic;
using System.Linq;

namespace AlvaRix.Domain
{
    public class JsScriptUrlsBuilder
    {
        /// <summary>
        /// Static, so every instance shares one context, created lazily on the first Build call.
        /// </summary>
        private static BrowsingContext Context { get; set; }

        /// <summary>
        /// js file urlを抽出する
        /// </summary>
        /// <param name="html">構文要素</param>
        public List<string> Build(string html)
        {
            if(Context == null)
            {
                Context = new BrowsingContext(Configuration.Default);
            }

            // .Result blocks the calling thread until OpenAsync finishes parsing the content.
            return Context
                .OpenAsync(request => request.Content(html))
                .Result.Scripts
                .Where(script => script.Attributes.Any(attribute => attribute.Name == "src"))
                .ToList()
                .Select(script => script.Source)
                .ToList();
        }
    }
}
