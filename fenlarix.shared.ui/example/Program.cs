/*
 * Builds a one-day event in memory, renders its agenda and a choice question through their
 * templates, and prints both HTML strings to the console.
 */
using System;
using System.Collections.Generic;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using fenlarix.shared.ui;
using fenlarix.shared.ui.Models;

namespace fenlarix.shared.ui.example
{
    /// <summary>
    /// Renders a one-day agenda with AgendaView and a choice question with _display_QuestionChoice.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Every date is this one day; hours are added as fractions, so 9.5 gives 09:30 and
            // 10.75 gives 10:45.
            var day = new DateTime(2024, 3, 5);
            var hall = new TrackView { id = Guid.NewGuid(), Name = "Hall A", Day = day, OrderLeftToRight = 0 };
            var lab = new TrackView { id = Guid.NewGuid(), Name = "Lab", Day = day, OrderLeftToRight = 1 };
            var ev = new EventView { id = Guid.NewGuid(), Name = "Example Congress", Startdate = day, Enddate = day };
            // The keynote sits in both tracks and the workshop only in the lab, the one session
            // given a room.
            var agenda = new Agenda
            {
                Event = ev, Start = day, End = day, Tracks = new List<TrackView> { hall, lab },
                Sessions = new List<SessionView>
                {
                    new SessionView { id = Guid.NewGuid(), Title = "Keynote", Startdate = day.AddHours(9), Enddate = day.AddHours(9.5), Tracks = new List<TrackView> { hall, lab } },
                    new SessionView { id = Guid.NewGuid(), Title = "Workshop", Startdate = day.AddHours(10), Enddate = day.AddHours(10.75), Tracks = new List<TrackView> { lab },
                                      LocationObj = new LocationView { RoomName = "Room 2" } }
                }
            };
            // sessoinDetailsId stays null here; only the event and the agenda are set.
            Console.WriteLine(new AgendaView { Model = new AgendaViewModel { _event = ev, _agenda = agenda } }.GenerateString());

            var question = new QuestionView
            {
                id = Guid.NewGuid(), Text = "Which topics interest you?",
                Choice_Items = new List<ChoiceItemView> { new ChoiceItemView { id = Guid.NewGuid(), Text = "Cloud" }, new ChoiceItemView { id = Guid.NewGuid(), Text = "Mobile" } }
            };
            // The question goes to the template as its whole model, with two choice items.
            Console.WriteLine(new _display_QuestionChoice { Model = question }.GenerateString());
        }
    }
}
