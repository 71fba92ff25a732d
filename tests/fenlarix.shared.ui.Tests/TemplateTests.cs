/*
 * Builds agenda and evaluation models in memory, renders them to HTML strings through each view's
 * GenerateString, and checks the markup with substring and regular expression matches. The agenda
 * tests rely on a grid of five-minute rows per day, where a session's rowspan equals its length in
 * five-minute steps. The evaluation test relies on input names formed from the question type and
 * the question id. Sessions are placed by hour offsets from one fixed day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using fenlarix.shared.BusinessLayer.FatEntities;
using fenlarix.shared.Entities;
using fenlarix.shared.ui;
using fenlarix.shared.ui.Models;
using fenlarix.shared.ui.Views.Evaluation;
using Xunit;

namespace fenlarix.shared.ui.Tests
{
    public class TemplateTests
    {
        static readonly DateTime Day = new DateTime(2024, 3, 5);

        /// <summary>
        /// from and to are hours after midnight of Day, so 10.5 gives 10:30 and 38 gives 14:00 on
        /// the following day.
        /// </summary>
        static SessionView Session(string title, double from, double to, params TrackView[] tracks)
        {
            return new SessionView { id = Guid.NewGuid(), Title = title, Startdate = Day.AddHours(from), Enddate = Day.AddHours(to), Tracks = tracks.ToList() };
        }

        static ChoiceItemView Choice(string text)
        {
            return new ChoiceItemView { id = Guid.NewGuid(), Text = text };
        }

        [Fact]
        public void AgendaViewRendersDaysTracksAndSessionsInFiveMinuteRows()
        {
            // Two tracks on the first day, ordered left to right, and one on the second.
            var a = new TrackView { id = Guid.NewGuid(), Name = "Hall A", Day = Day, OrderLeftToRight = 0 };
            var b = new TrackView { id = Guid.NewGuid(), Name = "Hall B", Day = Day, OrderLeftToRight = 1 };
            var c = new TrackView { id = Guid.NewGuid(), Name = "Lab", Day = Day.AddDays(1), OrderLeftToRight = 0 };
            var ev = new EventView { id = Guid.NewGuid(), Startdate = Day, Enddate = Day.AddDays(1) };
            var agenda = new Agenda
            {
                Event = ev, Start = ev.Startdate, End = ev.Enddate, Tracks = new List<TrackView> { a, b, c },
                Sessions = new List<SessionView> { Session("Opening", 9, 10, a), Session("Late talk", 10.5, 10.75, b), Session("Closing", 38, 38 + 1.0 / 3, c) }
            };

            var html = new AgendaView { Model = new AgendaViewModel { _event = ev, _agenda = agenda } }.GenerateString();

            Assert.Contains("var eventDays=[\"05.03.2024\",\"06.03.2024\"];", html);
            // Splitting on the day-table marker yields the text before the first table plus one
            // piece per day, so two days give three pieces.
            var days = html.Split("<div id=\"table_");
            Assert.Equal(3, days.Length);
            Assert.Contains("<div class=\"C2 T2\">Hall A</div>", days[1]);
            Assert.Contains("<div class=\"C2 T2\">Hall B</div>", days[1]);
            Assert.Contains("<div class=\"C2 T2\">Lab</div>", days[2]);
            // 09:00 to 10:55 on the first day (the hour of the last end included), 14:00 to 14:55 on the second.
            Assert.Equal(24, Regex.Matches(days[1], "<tr class=\"row_").Count);
            Assert.Equal(12, Regex.Matches(days[2], "<tr class=\"row_").Count);
            // Opening lasts 60 minutes, which is 12 rows. Late talk lasts 15 minutes, 3 rows.
            // Closing runs from 14:00 to 14:20, 4 rows.
            Assert.Matches("rowspan=\"12\"[^>]*>\\s*<div[^>]*>\\s*<strong class=\"T3 sessionTitle\">Opening<", days[1]);
            Assert.Matches("rowspan=\"3\"[^>]*>\\s*<div[^>]*>\\s*<strong class=\"T3 sessionTitle\">Late talk<", days[1]);
            Assert.Matches("rowspan=\"4\"[^>]*>\\s*<div[^>]*>\\s*<strong class=\"T3 sessionTitle\">Closing<", days[2]);
        }

        [Fact]
        public void AgendaGridReachesTheLatestEndAndKeepsItsRowsOnTheFiveMinuteRaster()
        {
            var a = new TrackView { id = Guid.NewGuid(), Name = "Hall A", Day = Day, OrderLeftToRight = 0 };
            var b = new TrackView { id = Guid.NewGuid(), Name = "Hall B", Day = Day, OrderLeftToRight = 1 };
            // Start and end fall on the same day, so the whole agenda is one day table.
            var ev = new EventView { id = Guid.NewGuid(), Startdate = Day, Enddate = Day };
            // Welcome runs 09:12 to 09:15, Early talk 09:20 to 09:30 and Workshop 10:30 to 12:00.
            // Welcome's start, off the five-minute marks, decides where the grid begins.
            var agenda = new Agenda
            {
                Event = ev, Start = Day, End = Day, Tracks = new List<TrackView> { a, b },
                Sessions = new List<SessionView> { Session("Welcome", 9.2, 9.25, a), Session("Early talk", 9 + 1.0 / 3, 9.5, b), Session("Workshop", 10.5, 12, a) }
            };

            var html = new AgendaView { Model = new AgendaViewModel { _event = ev, _agenda = agenda } }.GenerateString();
            // Skip(1) drops the markup before the first row, leaving one entry per grid row.
            var rows = Regex.Split(html, "<tr class=\"row_").Skip(1).ToArray();

            // The first hour starts at 09:10, the five-minute mark before 09:12; rows run to 12:55, the hour in which the workshop ends.
            Assert.Equal(10 + 36, rows.Length);
            // Rows advance in five-minute steps from 09:10, so index 1 is 09:15 and index 2, at
            // 09:20, is where Early talk starts.
            Assert.Contains("<time>09:15</time>", rows[1]);
            Assert.Contains("<strong class=\"T3 sessionTitle\">Early talk<", rows[2]);
            // The workshop starts at row 10:30 and its 18 rows end inside the table.
            var workshop = Array.FindIndex(rows, row => row.Contains("sessionTitle\">Workshop<"));
            // Ten rows from 09:10 to 09:55 plus six from 10:00 to 10:25 put 10:30 at index 16.
            Assert.Equal(10 + 6, workshop);
            // The 90-minute workshop over five-minute rows gives 18. Since 16 + 18 = 34, it stays
            // within the 46 rows.
            Assert.Contains("rowspan=\"18\"", rows[workshop]);
            Assert.True(workshop + 18 <= rows.Length);
        }

        [Fact]
        public void EvaluationFormHasTheInputsTheClientParses()
        {
            // One question of each type: choice, range and free text.
            var choice = new QuestionView { id = Guid.NewGuid(), Type = (int)QuestionType.Choice, Text = "Topics", Choice_Items = new List<ChoiceItemView> { Choice("Cloud") } };
            var range = new QuestionView { id = Guid.NewGuid(), Type = (int)QuestionType.Range, Text = "Rating", Range_Minimum = 1, Range_Maximum = 5, Range_Minimum_Text = "poor", Range_Maximum_Text = "great" };
            var text = new QuestionView { id = Guid.NewGuid(), Type = (int)QuestionType.Text, Text = "Comments" };
            var evaluation = new EvaluateView { id = Guid.NewGuid(), Title = "Session feedback", Groups = new List<GroupView> { new GroupView { Text = "General", Questions = new List<QuestionView> { choice, range, text } } } };

            var html = new Evaluation { Model = new EvaluateViewModel { _event = new EventView(), _evaluateView = evaluation } }.GenerateString();

            // The form carries the evaluation id and a saveEvaluation field alongside the answers.
            Assert.Contains("name=\"evaluationId\" value=\"" + evaluation.id + "\"", html);
            Assert.Contains("name=\"saveEvaluation\"", html);
            // Answer inputs are named by question type plus the question id in N format, 32 hex
            // digits without hyphens.
            Assert.Contains("name=\"Choice_" + choice.id.ToString("N") + "\"", html);
            // The range question gives one radio per whole value from Range_Minimum to
            // Range_Maximum, inclusive and in ascending order.
            Assert.Equal(new[] { "1", "2", "3", "4", "5" }, Regex.Matches(html, "type=\"radio\" name=\"Range_" + range.id.ToString("N") + "\" value=\"(\\d)\"").Select(m => m.Groups[1].Value));
            Assert.Contains("<textarea class=\"form-control\" rows=\"4\" name=\"Text_" + text.id.ToString("N") + "\">", html);
            // The form's fields are URL-encoded and appended to an evaluation:formData URL, so the
            // input names above are what the receiving side gets.
            Assert.Contains("'evaluation:formData?' + new URLSearchParams(new FormData(form))", html);
            Assert.Contains("function alertModal(text)", html);
        }
    }
}
