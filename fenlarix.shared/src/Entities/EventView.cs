/*
 * Maps an event row of the "Events" table. Each public property becomes its own column, so adding
 * or renaming one changes the table layout. It holds display texts, brand colors and images,
 * per-module switches and titles, and access options. EventListSortHelper orders events so that
 * those not yet ended come first, earliest start first, followed by ended ones, newest start
 * first.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.BusinessLayer.Contracts;

namespace fenlarix.shared.Entities
{
    [Table("Events")]
    public class EventView : IBusinessEntity, IFrequentChanging, IRessourcePersistence
    {
        [PrimaryKey]
        public Guid id { get; set; }

        public string Name { get; set; }
        public string NameShort { get; set; }
        public string City { get; set; }
        public string TwitterHashTag { get; set; }
        public DateTime LastUpdated { get; set; }
        public DateTime Startdate { get; set; }
        public DateTime Enddate { get; set; }
        public string Description { get; set; }
        public string VideoURL { get; set; }
        public string EventURL { get; set; }

        /// <summary>
        /// Color and image values are stored as plain strings with no format check here.
        /// </summary>
        public string APP_Color_MainBackground { get; set; }
        public string APP_Color_MainForeground { get; set; }
        public string APP_Color_C1 { get; set; }
        public string APP_Color_C2 { get; set; }
        public string APP_Color_T1 { get; set; }
        public string APP_Color_T2 { get; set; }
        public string APP_Color_C3 { get; set; }
        public string APP_Color_T3 { get; set; }

        public string APP_Background_Image { get; set; }
        public string APP_Main_Image { get; set; }
        public string APP_Customer_Image { get; set; }
        public bool IsDownloaded { get; set; }
        /// <summary>
        /// Stored as a string, unlike LastUpdated, so comparing or sorting on it is textual.
        /// </summary>
        public string LastDownloadTime { get; set; }

        /// <summary>
        /// One boolean column per module, in two groups by prefix; each is read on its own, and no
        /// rule ties the two groups together.
        /// </summary>
        public bool Module_BM_Locations { get; set; }
        public bool Module_BM_Documents { get; set; }
        public bool Module_BM_Twitter { get; set; }
        public bool Module_BM_BasicInfos { get; set; }
        public bool Module_BM_Agenda { get; set; }
        public bool Module_BM_MyAgenda { get; set; }
        public bool Module_BM_PushModule { get; set; }
        public bool Module_BM_QR_Code { get; set; }
        public bool Module_BM_Branding { get; set; }
        public bool Module_BM_Participants { get; set; }
        public bool Module_BM_Evaluate { get; set; }

        public bool Module_ZM_Evaluate { get; set; }
        public bool Module_ZM_Live { get; set; }
        public bool Module_ZM_Connect { get; set; }
        public bool Module_ZM_Promotion { get; set; }
        public bool Module_ZM_QA { get; set; }
        public bool Module_ZM_Sponsorship { get; set; }
        public bool Module_ZM_Media { get; set; }
        public bool Module_ZM_Interactive { get; set; }
        public bool Module_ZM_Travel { get; set; }
        public bool Module_ZM_Exhibitor { get; set; }
        public bool Module_ZM_News { get; set; }

        /// <summary>
        /// Per-screen boolean flags, each stored independently.
        /// </summary>
        public bool Frontend_Opened { get; set; }
        public bool Frontend_Agenda_Opened { get; set; }
        public bool Frontend_Locations_Opened { get; set; }
        public bool Frontend_BasicInfos_Opened { get; set; }
        public bool Frontend_MyAgenda_Opened { get; set; }
        public bool Frontend_Download_Opened { get; set; }
        public bool Frontend_Impressions_Opened { get; set; }
        public bool Frontend_Documents_Opened { get; set; }
        public bool Frontend_Speaker_Opened { get; set; }
        public bool Frontend_Participant_Opened { get; set; }
        public bool Frontend_Sponsors_Opened { get; set; }
        public bool Frontend_Exhibitors_Opened { get; set; }
        public bool Frontend_Evaluate_Opened { get; set; }
        public bool Frontend_Live_Opened { get; set; }
        public bool Frontend_Interactive_Opened { get; set; }
        public bool Frontend_QandA_Opened { get; set; }
        public bool Frontend_News_Opened { get; set; }

        /// <summary>
        /// Per-module title texts, one column each.
        /// </summary>
        public string Module_Agenda_Title { get; set; }
        public string Module_Documents_Title { get; set; }
        public string Module_Evaluation_Title { get; set; }
        public string Module_Exhibitor_Title { get; set; }
        public string Module_Information_Title { get; set; }
        public string Module_Interactive_Title { get; set; }
        public string Module_Live_Title { get; set; }
        public string Module_Location_Title { get; set; }
        public string Module_Media_Title { get; set; }
        public string Module_MyAgenda_Title { get; set; }
        public string Module_Participant_Title { get; set; }
        public string Module_Profil_Title { get; set; }
        public string Module_QandA_Title { get; set; }
        public string Module_Speaker_Title { get; set; }
        public string Module_Sponsor_Title { get; set; }
        public string Module_Twitter_Title { get; set; }
        public string Module_News_Title { get; set; }

        public int IntervalUpdates { get; set; }

        public string ExternalInteractiveUrl { get; set; }
        public bool ListenToExternalInteractiveEvents { get; set; }
        public bool ChatEnabled { get; set; }
        public bool AccessAllowed { get; set; }
        public bool AllowMyAgendaCustomization { get; set; }
        public bool ShowMyAgendaAsLinearList { get; set; }
        public bool ShowSpeakersDetails { get; set; }
        public bool ShowParticipantsDetails { get; set; }

        /// <summary>
        /// Comparison delegate usable with List.Sort. An event counts as ended only when Enddate
        /// lies before midnight today, so an event ending today still counts as running.
        /// </summary>
        public static int EventListSortHelper(EventView a, EventView b)
        {
            if(a.Enddate.CompareTo(DateTime.Today) < 0)
            {   // Ended Events sort by new
                // Both ended: the newer start comes first, because the operands are swapped.
                // Example: starts on the 1st and the 5th give the 5th first.
                if (b.Enddate.CompareTo(DateTime.Today) < 0)
                    return b.Startdate.CompareTo(a.Startdate);
                else
                    return 1;
            }else {
                // Here a has not ended. If b has, a goes first (-1). If neither has ended, the
                // earlier start goes first. Example: today is the 10th, a ended on the 1st and b
                // ends on the 20th; the first branch returns 1, so b sorts before a.
                if (b.Enddate.CompareTo(DateTime.Today) < 0)
                    return -1;
                else
                    return a.Startdate.CompareTo(b.Startdate);
            }
        }
    }
}
