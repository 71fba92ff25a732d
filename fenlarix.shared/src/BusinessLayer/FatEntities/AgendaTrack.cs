/*
 * Links one track view to its agenda day and holds the sessions shown in that column. The session
 * list starts empty and is filled by AgendaPrepared.
 */
using System.Collections.Generic;
using fenlarix.shared.Entities;

namespace fenlarix.shared.BusinessLayer.FatEntities
{
    public class AgendaTrack //FatEntityPart
    {
        public AgendaDay AgendaDay { get; private set; }
        public TrackView TrackView { get; private set; }
        public readonly List<SessionView> SessionViews;

        public AgendaTrack(AgendaDay agendaDay, TrackView trackView)
        {
            AgendaDay = agendaDay;
            TrackView = trackView;

            SessionViews = new List<SessionView>();
        }
    }
}
