namespace fenlarix.shared.ui
{
    using System;
    using System.Linq;
    
    using fenlarix.shared;
    using fenlarix.shared.ui.Models;
    using fenlarix.shared.Entities;
    using fenlarix.shared.BusinessLayer.FatEntities;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class AgendaView : AgendaViewBase
    {
public AgendaViewModel Model { get; set; }
public override void Execute()
{
WriteLiteral("<html>\n\t<head>\n\t\t<meta");

WriteLiteral(" name=\"viewport\"");

WriteLiteral(" content=\"width=device-width, initial-scale=1.0\"");

WriteLiteral(">\n\t\t<link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" href=\"bootstrap.css\"");

WriteLiteral(" />\n\t\t<link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" href=\"dorbenor.css\"");

WriteLiteral(" />\n\t\t<link");

WriteLiteral(" rel=\"stylesheet\"");

WriteLiteral(" href=\"agenda.css\"");

WriteLiteral(" />\n\t\t<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"jquery-2.1.1.js\"");

WriteLiteral("></script>\n\t\t<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"jquery.cookies.2.2.0.min.js\"");

WriteLiteral("></script>\n\t\t<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"modernizr-2.6.2.js\"");

WriteLiteral("></script>\n\t\t<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"bootstrap.min.js\"");

WriteLiteral("></script>\n\t\t<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"jquery.unevent.js\"");

WriteLiteral("></script>\n\t\t<style");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(">\n\t    \tbody {\n\t            background: url(\'");
Write(Model._event.APP_Background_Image);

WriteLiteral("\') no-repeat fixed;\n\t            background-size: cover;\n\t         }\n\t    </style>\n" +
"\t    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(">\n\n\t\t    var currentDay = 0;\n\t        var eventDays=[");
WriteLiteral(Model.agendaDaysStr);

WriteLiteral("];\n\t\t\tvar eventDaysLong=[");
WriteLiteral(Model.agendaDaysStr);

WriteLiteral("];\n\t\t    var max =");
Model._agenda.AgendaDays.Count();

WriteLiteral("\n\n\t\t    $(document).ready(function () {\n    \t\t\t$(\'#DayOutputField\').text(eventD" +
"aysLong[0]);\n\t\t\t});\n\t\t    function setDay(counter) {\n\t\t\t    if (counter != null) {\n\t\t\t    " +
"    $(\'#table_\' + currentDay).parent().css(\"display\", \"none\");\n\t\t\t        currentDay = counte" +
"r;\n\t\t\t        $(\'#table_\' + currentDay).parent().css(\"display\", \"block\");\n\t\t\t        $(\'#Day" +
"OutputField\').text(eventDaysLong[currentDay]);\n\n\n\t\t\t        // Display\n\t\t\t        $(\'#day_go_b" +
"ack\').css(\'display\', \'block\');\n\t\t\t        $(\'#day_go_forward\').css(\'display\', \'block\');\n\t\t\t   " +
"     if (currentDay == 0)\n\t\t\t            $(\'#day_go_back\').css(\'display\', \'none\');\n\t\t\t        if " +
"(currentDay + 1 == eventDays.length)\n\t\t\t            $(\'#day_go_forward\').css(\'display\', \'none\');" +
"\n\t\t\t    }\n\t\t\t}\n\n\t\t\tvar sessionDetailsId=\"");
WriteLiteral(Model.sessoinDetailsId);

WriteLiteral("\";\n\t    </script>\n\t</head>\n\t<body>\t\t\n\t\t<div");

WriteLiteral(" class=\"container body-content\"");

WriteLiteral(">\n");

WriteLiteral(Model.GetBranding(Model._event));

WriteLiteral("\n\t\t\t<br />\n\t\t\t<div");

WriteLiteral(" id=\"agenda\"");

WriteLiteral(">\n\t\t\t    <table");

WriteLiteral(" class=\"agendaHeader\"");

WriteLiteral(" style=\"margin-bottom: 1px;\"");

WriteLiteral(">\n\t\t\t        <thead>\n\t\t\t            <tr");

WriteLiteral(" class=\"firstColumn\"");

WriteLiteral(">\n\t\t\t                <th");

WriteLiteral(" width=\"50\"");

WriteLiteral("></th>\n\t\t\t                <th");

WriteLiteral(" width=\"\"");

WriteLiteral("></th>\n\t\t\t                <th");

WriteLiteral(" width=\"50\"");

WriteLiteral("></th>\n\t\t\t                \n\t\t\t            </tr>\n\t\t\t        <" +
"/thead>\n\t\t\t        <tr>\n\t\t\t            <td");

WriteLiteral(" class=\"C1 T1 slideControls\"");

WriteLiteral(">\n\t\t\t                <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"C1 T1\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral(" id=\"day_go_back\"");

WriteLiteral(" onclick=\" beforeDay() \"");

WriteLiteral("><<</a>\n\t\t\t            </td>\n\t\t\t            <td>\n\t\t\t                <di" +
"v");

WriteLiteral(" class=\"C2 T2\"");

WriteLiteral(" style=\"margin-left: 1px; height: 46px; margin-right: 1px;\"");

WriteLiteral(">\n\t\t\t                    <span");

WriteLiteral(" id=\"DayOutputField\"");

WriteLiteral(" style=\"font-size: 16px; line-height: 45px;\"");

WriteLiteral(" class=\"C2 T2\"");

WriteLiteral("></span>\n\t\t\t                </div>\n\t\t\t            </td>\n\t\t\t            <td");

WriteLiteral(" class=\"C1 T1 slideControls\"");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(">\n\t\t\t                <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"C1 T1 agendaDayLinks slideControls\"");

WriteLiteral(" id=\"day_go_forward\"");

WriteLiteral(">>></a>\n\t\t\t            </td>\n\t\t\t        </tr>\n\t\t\t    </table>\n\n\t\t\t    <tab" +
"le");

WriteLiteral(" class=\"agendaHeader\"");

WriteLiteral(" style=\"position: relative; z-index: 100;\"");

WriteLiteral(">\n\t\t\t        <thead>\n\t\t\t            <tr");

WriteLiteral(" class=\"firstColumn\"");

WriteLiteral(">\n\t\t\t                <th");

WriteLiteral(" width=\"50\"");

WriteLiteral("></th>\n\t\t\t                <th");

WriteLiteral(" width=\"\"");

WriteLiteral("></th>\n\t\t\t                <th");

WriteLiteral(" width=\"50\"");

WriteLiteral("></th>\n\t\t\t            </tr>\n\t\t\t        </thead>\n\t\t\t        <tr>\n\t\t\t    " +
"        <td");

WriteLiteral(" class=\"C1 T1 slideControls\"");

WriteLiteral(">\n\t\t\t                <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"C1 T1 slideControls-left-click slideControls\"");

WriteLiteral(" id=\"\"");

WriteLiteral("><<</a>\n\t\t\t            </td>\n\t\t\t            <td>\n\t\t\t                <div");

WriteLiteral(" class=\"C2 T2\"");

WriteLiteral(" style=\"margin-left: 1px; height: 46px; margin-right: 1px;background-color: tran" +
"sparent !important; color: #ffffff !important;\"");

WriteLiteral(">\n\n\t\t\t                </div>\n\t\t\t            </td>\n\t\t\t            <td");

WriteLiteral(" class=\"C1 T1 slideControls\"");

WriteLiteral(" style=\"text-align: center;\"");

WriteLiteral(">\n\t\t\t                <a");

WriteLiteral(" href=\"#\"");

WriteLiteral(" class=\"C1 T1 slideControls-right-click slideControls\"");

WriteLiteral(" id=\"\"");

WriteLiteral(">>></a>\n\t\t\t            </td>\n\t\t\t        </tr>\n\t\t\t    </table>\n\n");

for (int dayIndex = 0; dayIndex < Model._agenda.AgendaDays.Count(); ++dayIndex) { 
WriteLiteral("\t\t\t        <div");

WriteLiteral(" class=\"clearfix tableWrapper\"");

WriteLiteral(" style=\"position: relative; z-index: 99; margin-top: -46px;\"");

WriteLiteral(">\n\t\t\t            <div");

WriteAttribute("id", " id=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", "table_", true), 
System.Tuple.Create<string, object, bool>("", dayIndex, false)});

WriteLiteral(" class=\"day_table fixed-table\"");

WriteLiteral(">\n\t\t\t                <table");

WriteLiteral(" class=\"cruises scrollable calendarMy agen table-fixed-header\"");

WriteAttribute("id", " id=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", "inner_table_", true), 
System.Tuple.Create<string, object, bool>("", dayIndex, false)});

WriteLiteral(">\n\t\t\t                    <thead");

WriteLiteral(" class=\"header\"");

WriteLiteral(">\n\t\t\t                        <tr");

WriteLiteral(" class=\"firstColumn\"");

WriteLiteral(">\n\t\t\t                            <th");

WriteLiteral(" width=\"50\"");

WriteLiteral(">\n\t\t\t                                <div");

WriteLiteral(" class=\"C1 T1\"");

WriteLiteral(" style=\"display: none;\"");

WriteLiteral("><<</div>\n\t\t\t                            </th>\n");
 
	var elements = 4; 

WriteLiteral("\n");

	var currentElement = 0; 

WriteLiteral("\n");

foreach (var track in Model._agenda.TracksOfDay(Model._agenda.AgendaDays[dayIndex]))
{

WriteLiteral("\t\t\t                                <th");

WriteLiteral(" class=\"horizontalAxis\"");

WriteLiteral(">\n\t\t\t                                    <div");

WriteLiteral(" class=\"C2 T2\"");

WriteLiteral(">");

Write(track.Name);

WriteLiteral("</div>\n\t\t\t                                </th>\n");

}

WriteLiteral("\t\t\t                        </tr>\n\t\t\t                    </thead>\n\t\t\t             " +
"       <tbody>\n");

for (int minutes = Model._agenda.MinMinuteFrontend[Model._agenda.AgendaDays[dayIndex]]; minutes < 60; minutes += 5)
                            {

WriteLiteral("\t\t\t                            <tr");

WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", (minutes==0 ? "row_hour minMinuteFrontend" : "row_non_hour minMinuteFrontend"), false)});

WriteLiteral(">\n\t\t\t                                <td");

WriteLiteral(" width=\"80\"");

WriteLiteral(" class=\"firstColumn verticalAxis\"");

WriteLiteral(">\n");

if((minutes % 15) == 0){

WriteLiteral("\t\t\t                                        <time>");

Write(Model._agenda.MinHourFrontend[Model._agenda.AgendaDays[dayIndex]].ToString("00"));

WriteLiteral(":");

Write(minutes.ToString("00"));

WriteLiteral("</time>\n");

}

WriteLiteral("\t\t\t                                </td>\n");
 
            currentElement = 0;

WriteLiteral("\n");

foreach (var track in Model._agenda.TracksOfDay(Model._agenda.AgendaDays[dayIndex]))
{
                                        var utcBaseTime = Model._agenda.MinHourFrontend[Model._agenda.AgendaDays[dayIndex]];
                                        var utcSecondTime = minutes;

                                        var session = Model._agenda.SessionOfTrackAndTimeSecond(track, utcBaseTime, utcSecondTime).Item1;

if (session == null && Model._agenda.GetCellType(track, utcBaseTime, utcSecondTime) == TableCellType.Cell)
{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t        <td");

WriteLiteral(" class=\"time_row_cell\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t            <div");

WriteLiteral(" style=\"height: 41px;\"");

WriteLiteral(" class=\"C2 T2 my-link\"");

WriteLiteral("></div>\n\t\t\t\t\t\t\t\t\t\t\t        </td>\n");

}

 if (session != null)
    {
        var rowspan = Model._agenda.GetDurationFiveMinutesCount(session);

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t        <td");

WriteAttribute("rowspan", " rowspan=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", rowspan.ToString(), false)});

WriteAttribute("colspan", " colspan=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", session.Tracks.Count.ToString(), false)});

WriteLiteral(" class=\"session\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t            <div");

WriteAttribute("style", " style=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", "padding:", true), 
System.Tuple.Create<string, object, bool>(" ", "10px;", true), 
System.Tuple.Create<string, object, bool>(" ", "margin-bottom:", true), 
System.Tuple.Create<string, object, bool>(" ", "1px;", true), 
System.Tuple.Create<string, object, bool>(" ", "position:", true), 
System.Tuple.Create<string, object, bool>(" ", "relative;", true), 
System.Tuple.Create<string, object, bool>(" ", "height:", true), 
System.Tuple.Create<string, object, bool>(" ", (Model._agenda.GetDurationFiveMinutesCount(session)*41-1), false), 
System.Tuple.Create<string, object, bool>("", "px;", true)});

WriteLiteral(" onclick=\"openSesionView(this);\"");

WriteAttribute("id", " id=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", session.id.ToString(), false)});

WriteLiteral(" class=\"C3 T3 my-link\"");

WriteLiteral(">\n\n\t\t\t\t\t\t\t\t\t\t\t                <strong");

WriteLiteral(" class=\"T3 sessionTitle\"");

WriteLiteral(">");

Write(session.Title);

WriteLiteral("</strong>\n");

if (session.Enddate - session.Startdate > TimeSpan.FromMinutes(10))

{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                    <div");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\n");

if (!string.IsNullOrEmpty(Model._agenda.GetSpeakerPictureImageTag(session)))

{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                            <div");

WriteLiteral(" class=\"speakerPhoto\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t                                <img");

WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", Model._agenda.GetSpeakerPictureImageTag(session), false)});

WriteLiteral(" width=\"45\"");

WriteLiteral(" height=\"45\"");

WriteLiteral(" />\n\t\t\t\t\t\t\t\t\t\t\t                            </div>\n");

}

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                        <div");

WriteLiteral(" class=\"sessionTimeLocation\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t                            <p");

WriteLiteral(" class=\"T2\"");

WriteLiteral(">\n");

 if (session != null)
                                                foreach (var speaker in session.Speakers)
                                                {
                                                    if (!string.IsNullOrEmpty(speaker.Title))
                                                    {

Write(speaker.Title);

WriteLiteral(" ");

                                                    }

Write(speaker.FirstName);

WriteLiteral(" ");

Write(speaker.LastName);

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                                        <br />\n");

}

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                                ");

Write(session.Startdate.ToString("HH:mm"));

WriteLiteral(" - ");

Write(session.Enddate.ToString("HH:mm"));

WriteLiteral("\n\t\t\t\t\t\t\t\t\t\t\t                                <br />\n");

 if (session.LocationObj != null)
                                                {
                                                    if (string.IsNullOrEmpty(session.LocationObj.AreaName))
                                                    {

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                                        ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

}
else
{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                                        ");

Write(session.LocationObj.AreaName);

WriteLiteral(": ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

                                                    }
                                                }

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                            </p>\n\t\t\t\t\t\t\t\t\t\t\t                        </div>\n\t\t\t\t\t\t\t\t\t\t\t " +
"                   </div>\n");

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                    <div");

WriteLiteral(" style=\"margin-top:10px; position: absolute; bottom: 10px;\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t                    </div>\n");

}

else if (session.LocationObj != null)

{

                                                    if (string.IsNullOrEmpty(session.LocationObj.AreaName))
                                                    {

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                            ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

}
else
{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t                            ");

Write(session.LocationObj.AreaName);

WriteLiteral(": ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

                                                    }
                                                }

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t            </div>\n\t\t\t\t\t\t\t\t\t\t\t        </td>\n");

}

      
                                        currentElement++;
                                        if (currentElement == elements)
                                        {
                                            currentElement = 0;
                                        }
                                    }

WriteLiteral("\t\t\t                            </tr>\n");

}

WriteLiteral("\n");
      
                        for (int hour = Model._agenda.MinHourFrontend[Model._agenda.AgendaDays[dayIndex]]+1; hour <= Model._agenda.MaxHourFrontend[Model._agenda.AgendaDays[dayIndex]]; ++hour)
                        {
                            for (int minutes = 0; minutes < 60; minutes += 5)
                            {

WriteLiteral("\t\t\t                                <tr");

WriteAttribute("class", " class=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", (minutes==0 ? "row_hour minHourFrontend" : "row_non_hour minHourFrontend"), false)});

WriteLiteral(">\n\t\t\t                                    <td");

WriteLiteral(" width=\"80\"");

WriteLiteral(" class=\"firstColumn verticalAxis\"");

WriteLiteral(">\n");

 if((minutes % 15) == 0){

WriteLiteral("<time>");

Write(hour.ToString("00"));

WriteLiteral(":");

Write(minutes.ToString("00"));

WriteLiteral("</time>");

}

WriteLiteral("\t\t\t                                    </td>\n");

                                foreach (var track in Model._agenda.TracksOfDay(Model._agenda.AgendaDays[dayIndex]))
                                {
                                      var utcSecondTime = minutes;
                                      var session = Model._agenda.SessionOfTrackAndTimeSecond(track, hour, utcSecondTime).Item1;

if (session == null && Model._agenda.GetCellType(track, hour, utcSecondTime) == TableCellType.Cell)
{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t        <td");

WriteLiteral(" class=\"time_row_cell\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t\t            <div");

WriteLiteral(" style=\"height: 41px;\"");

WriteLiteral(" class=\"C2 T2 my-link\"");

WriteLiteral("></div>\n\t\t\t\t\t\t\t\t\t\t\t\t        </td>\n");

}

 if (session != null)
                                    {
                                        var rowspan = Model._agenda.GetDurationFiveMinutesCount(session);

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t        <td");

WriteAttribute("rowspan", " rowspan=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", rowspan.ToString(), false)});

WriteAttribute("colspan", " colspan=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", session.Tracks.Count.ToString(), false)});

WriteLiteral(" class=\"session\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t\t            <div");

WriteAttribute("style", " style=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", "padding:", true), 
System.Tuple.Create<string, object, bool>(" ", "10px;", true), 
System.Tuple.Create<string, object, bool>(" ", "margin-bottom:", true), 
System.Tuple.Create<string, object, bool>(" ", "1px;", true), 
System.Tuple.Create<string, object, bool>(" ", "position:", true), 
System.Tuple.Create<string, object, bool>(" ", "relative;", true), 
System.Tuple.Create<string, object, bool>(" ", "height:", true), 
System.Tuple.Create<string, object, bool>(" ", (Model._agenda.GetDurationFiveMinutesCount(session)*41-1), false), 
System.Tuple.Create<string, object, bool>("", "px;", true)});

WriteLiteral(" onclick=\"openSesionView(this);\"");

WriteAttribute("id", " id=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", session.id.ToString(), false)});

WriteLiteral(" class=\"C3 T3 my-link\"");

WriteLiteral(">\n\n\t\t\t\t\t\t\t\t\t\t\t\t                <strong");

WriteLiteral(" class=\"T3 sessionTitle\"");

WriteLiteral(">");

Write(session.Title);

WriteLiteral("</strong>\n");

if( session.Enddate-session.Startdate > TimeSpan.FromMinutes(10))
                                           {

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                    <div");

WriteLiteral(" class=\"clearfix\"");

WriteLiteral(">\n");

if (!string.IsNullOrEmpty(Model._agenda.GetSpeakerPictureImageTag(session)))

{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                            <div");

WriteLiteral(" class=\"speakerPhoto\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t\t                                <img");

WriteAttribute("src", " src=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", Model._agenda.GetSpeakerPictureImageTag(session), false)});

WriteLiteral(" width=\"45\"");

WriteLiteral(" height=\"45\"");

WriteLiteral(" />\n\t\t\t\t\t\t\t\t\t\t\t\t                            </div>\n");

}

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                        <div");

WriteLiteral(" class=\"sessionTimeLocation\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t\t                            <p");

WriteLiteral(" class=\"T2\"");

WriteLiteral(">\n");

 if (session != null)
                                                foreach (var speaker in session.Speakers)
                                                {
                                                    if (!string.IsNullOrEmpty(speaker.Title))
                                                    {

Write(speaker.Title);

WriteLiteral(" ");

                                                    }

Write(speaker.FirstName);

WriteLiteral(" ");

Write(speaker.LastName);

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                                        <br />\n");

}

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                                ");

Write(session.Startdate.ToString("HH:mm"));

WriteLiteral(" - ");

Write(session.Enddate.ToString("HH:mm"));

WriteLiteral("\n\t\t\t\t\t\t\t\t\t\t\t\t                                <br />\n");

 if (session.LocationObj != null)
                                                {
                                                    if (string.IsNullOrEmpty(session.LocationObj.AreaName))
                                                    {

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                                        ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

}
else
{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                                        ");

Write(session.LocationObj.AreaName);

WriteLiteral(": ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

                                                    }
                                                }

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                            </p>\n\t\t\t\t\t\t\t\t\t\t\t\t                        </div>\n\t\t\t\t\t\t\t\t\t\t" +
"\t\t                    </div>\n");

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                    <div");

WriteLiteral(" style=\"margin-top:10px; position: absolute; bottom: 10px;\"");

WriteLiteral(">\n\t\t\t\t\t\t\t\t\t\t\t\t                    </div>\n");

 }
else if (session.LocationObj != null)

{

                                                    if (string.IsNullOrEmpty(session.LocationObj.AreaName))
                                                    {

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                            ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

}
else
{

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t                            ");

Write(session.LocationObj.AreaName);

WriteLiteral(": ");

Write(session.LocationObj.RoomName);

WriteLiteral("\n");

                                                    }
                                                }

WriteLiteral("\t\t\t\t\t\t\t\t\t\t\t\t            </div>\n\t\t\t\t\t\t\t\t\t\t\t\t        </td>\n");

}
                                }

WriteLiteral("\t\t\t                                </tr>\n");

 } 
}

WriteLiteral("\t\t\t                    </tbody>\n\t\t\t                </table>\n\t\t\t            </div>\n" +
"\t\t\t        </div>\n");

}

WriteLiteral("\t\t\t    <br />\n\n\t\t\t    <script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(" src=\"agenda.js\"");

WriteLiteral("></script>\n\t\t\t</div>\n\t\t</div>\n\t</body>\n</html>\t\n");

}
    }
}
