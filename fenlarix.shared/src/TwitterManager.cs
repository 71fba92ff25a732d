/*
 * Fetches tweets for an event from the "twitter" endpoint through GenericService, keyed by the
 * event id, and passes them to a caller-supplied callback. Tweet holds one message and can render
 * its text as HTML with plain links turned into anchors.
 */
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using fenlarix.shared.ServiceLayer;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;


namespace fenlarix.shared
{
    public class TwitterManager
    {
        public TwitterManager()
        {
        }
        async Task<List<Tweet>> CallWebAPI(string eventGuid)
        {
            // A null service result becomes an empty list, so the callback always receives a list.
            return await GenericService.Get<List<Tweet>>("twitter", eventGuid, null, "id") ?? new List<Tweet>();
        }

        public async Task GetTwitterMessages(Func<List<Tweet>,bool> dataReadyHeandler,
            EventView ev)
        {
            List<Tweet> resultList = await CallWebAPI(ev.id.ToString());
            // The callback's bool result is not used.
            dataReadyHeandler(resultList);
        }



    }

    public class Tweet
    {
        public string Author { get; set; }
        public string Content { get; set; }
        public string ImageSmall { get; set; }
        public string ImageBig { get; set; }
        public string getContentWithLinks()
        {
            string s = Content;
            // Any exception, for example from a null Content, leaves s as the original Content,
            // returned unencoded.
            try
            {

                var builder = new StringBuilder();
                int lastIndex = 0;
                foreach (System.Text.RegularExpressions.Match match in new System.Text.RegularExpressions.Regex(@"(?<url>(http:[/][/]|www.)([a-z]|[A-Z]|[0-9]|[/.]|[~])*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Matches(s))
                {
                    builder.Append(WebUtility.HtmlEncode(s.Substring(lastIndex, match.Index - lastIndex)));
                    string url = WebUtility.HtmlEncode(match.Groups["url"].Value);
                    builder.Append(string.Format("<a href=\"{0}\">{0}</a>", url));
                    lastIndex = match.Index + match.Length;
                }
                // Appends and encodes whatever follows the last link, or the whole text if nothing
                // matched.
                builder.Append(WebUtility.HtmlEncode(s.Substring(lastIndex)));
                s = builder.ToString();
            }
            catch (Exception)
            {
            }

            return s;

        }

    }
    
}
