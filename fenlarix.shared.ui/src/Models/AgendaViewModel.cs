using System.Globalization;
using System.Linq;
using System.Net;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;

namespace fenlarix.shared.ui.Models
{
    /// <summary>
    /// What the AgendaView template shows: the event, its agenda grid and the session to open.
    /// </summary>
    public class AgendaViewModel
    {
        public EventView _event { get; set; }
        public Agenda _agenda { get; set; }
        public string sessoinDetailsId { get; set; }

        /// <summary>
        /// The agenda days as a list of quoted JavaScript strings, e.g. "05.03.2024","06.03.2024".
        /// </summary>
        public string agendaDaysStr
        {
            get { return string.Join(",", _agenda.AgendaDays.Select(day => "\"" + day.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture) + "\"")); }
        }

        /// <summary>
        /// The customer logo when the event has the branding module, otherwise nothing.
        /// </summary>
        public string GetBranding(EventView eventView)
        {
            if (eventView == null || !eventView.Module_BM_Branding || string.IsNullOrEmpty(eventView.APP_Customer_Image))
                return "";
            return "<div class=\"branding\"><img src=\"" + WebUtility.HtmlEncode(eventView.APP_Customer_Image) + "\" alt=\"" + WebUtility.HtmlEncode(eventView.Name) + "\" /></div>";
        }
    }
}
