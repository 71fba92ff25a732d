/*
 * Supplies the app's fixed interface texts, each kept as a private German and English string pair
 * and read through a public getter that picks one side by the current conference's language. Apart
 * from that choice, nothing is computed on a read: static initializers set every pair, two email
 * subjects append the conference name during initialization, and one pair copies the loading-hint
 * pair declared above it. Because of this, both the declaration order and the moment of type
 * initialization matter. Several texts are fragments that callers join with a name, count, size or
 * date, and a few titles hold null or an empty string instead of words. The System import serves
 * only NotImplementedException.
 */
using System;

namespace fenlarix.shared
{
    /// <summary>
    /// Static table of every interface text in German and English. Each public property reads
    /// AppThemeProperties.CurrentConference.Language on every access, so the same property returns
    /// different text once the current conference changes. Any language other than German or
    /// English reaches the default branch and throws NotImplementedException, so adding an
    /// EventLanguage value means adding a case to every property here.
    /// </summary>
    public static class StringConfig
    {

        // Intro step for existing user (login or registration)
        private static string introLastStep_LoginButton_de = "Anmelden";
        /// <summary>
        /// Each text is a private _de/_eng pair behind one public property. The pairs are not
        /// readonly, so code inside this class could still reassign them.
        /// </summary>
        private static string introLastStep_LoginButton_eng = "Sign In";
        /// <summary>
        /// Same text as login_loginbutton_text, kept as a separate pair so the two can be worded
        /// differently later.
        /// </summary>
        public static string introLastStep_LoginButton
        {
            // CurrentConference must be set before this getter runs; the getter reads its Language
            // without a null check.
            get
            {
                // The switch runs again on every get. Two reads of the same property on either
                // side of a conference change can therefore return texts in different languages,
                // and a caller that stores a returned string keeps the old language until it reads
                // the property again.
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    // Case order has no effect in a switch on an enum, because exactly one label
                    // can match a given value. Swapping the German and English blocks in any
                    // property leaves every result unchanged.
                    case EventLanguage.German:
                        return introLastStep_LoginButton_de;


                    // Worked trace: with Language set to English, the German label does not match,
                    // so control reaches this case and returns "Sign In". Every other property
                    // takes the same two-step path for English.
                    case EventLanguage.English:
                        return introLastStep_LoginButton_eng;

                    // Every getter in this class ends with the same default branch: an unhandled
                    // language throws rather than falling back to one of the two texts.
                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Belongs to the same intro step as introLastStep_LoginButton. In English the two buttons
        /// read "Sign In" and "Sign Up", and in German "Anmelden" and "Registrieren".
        /// </summary>
        private static string introLastStep_RegisterButton_de = "Registrieren";
        private static string introLastStep_RegisterButton_eng = "Sign Up";
        public static string introLastStep_RegisterButton
        {
            // A read costs a two-step member chain (AppThemeProperties.CurrentConference, then
            // Language) and one switch. Nothing is allocated, because the getter hands back the
            // stored field itself.
            get
            {
                // Worked trace: with German set, a read returns "Registrieren". After the
                // conference changes to an English one, the next read returns "Sign Up", and
                // nothing in this class has to be reset in between.
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return introLastStep_RegisterButton_de;


                    case EventLanguage.English:
                        return introLastStep_RegisterButton_eng;

                    default:
                        // The exception carries no message, so it does not say which language
                        // failed. The stack trace still names the getter that threw, which
                        // identifies the property.
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Same German wording as loading_message; the English strings differ only in the capital
        /// D.
        /// </summary>
        private static string update_loading_de = "Lade Daten...";
        /// <summary>
        /// Because of that one-letter difference, an ordinal string.Equals between update_loading
        /// and loading_message returns true for a German conference and false for an English one.
        /// </summary>
        private static string update_loading_eng = "Loading data...";
        /// <summary>
        /// This text has no trailing space or colon, unlike the update_message_* fragments below.
        /// Appending a counter straight to it would run the words together.
        /// </summary>
        public static string update_loading
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_loading_de;


                    case EventLanguage.English:
                        return update_loading_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both texts end with a period, so a caller that appends anything must supply its own
        /// separator.
        /// </summary>
        private static string update_finish_de = "Aktualisierung abgeschlossen.";
        private static string update_finish_eng = "Update finished.";
        public static string update_finish
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_finish_de;


                    case EventLanguage.English:
                        return update_finish_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends in ": " because the caller appends a value after it, e.g. "Downloading images for
        /// exhibitors: " + "3/10". The other update_message_* texts follow the same rule.
        /// </summary>
        private static string update_message_event_de = "Hintergründe und Logos werden heruntergeladen: ";
        /// <summary>
        /// The German text names backgrounds and logos, while the English names background images
        /// and customer icons. With a suffix of "2/5", the English result is "Downloading
        /// background images and customer icons: 2/5".
        /// </summary>
        private static string update_message_event_eng = "Downloading background images and customer icons: ";
        /// <summary>
        /// Seven update_message_* properties share this getter shape: event, exhibitor,
        /// participant, speaker, sponsor, app_location and news. A progress display can pick the
        /// fragment by category and append the same counter format to any of them.
        /// </summary>
        public static string update_message_event
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_event_de;


                    case EventLanguage.English:
                        return update_message_event_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string update_message_exhibitor_de = "Bilder für Aussteller werden heruntergeladen: ";
        /// <summary>
        /// In German the verb comes last ("werden heruntergeladen") and in English it comes first.
        /// Both still end with the same ": " separator, so appending "4/12" gives a well-formed
        /// line in either language.
        /// </summary>
        private static string update_message_exhibitor_eng = "Downloading images for exhibitors: ";
        public static string update_message_exhibitor
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_exhibitor_de;


                    case EventLanguage.English:
                        return update_message_exhibitor_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string update_message_participant_de = "Bilder für Teilnehmer werden heruntergeladen: ";
        /// <summary>
        /// Uses the same sentence frame as the speaker and sponsor fragments below, with only the
        /// category noun changed.
        /// </summary>
        private static string update_message_participant_eng = "Downloading images for participants: ";
        public static string update_message_participant
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_participant_de;


                    case EventLanguage.English:
                        return update_message_participant_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string update_message_speaker_de = "Bilder für Sprecher werden heruntergeladen: ";
        /// <summary>
        /// The German text calls speakers "Sprecher", while the agenda search hint and
        /// speaker_search_notfound_message use "Referent". Both German words therefore appear in
        /// the interface.
        /// </summary>
        private static string update_message_speaker_eng = "Downloading images for speakers: ";
        public static string update_message_speaker
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_speaker_de;


                    case EventLanguage.English:
                        return update_message_speaker_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string update_message_sponsor_de = "Bilder für Sponsoren werden heruntergeladen: ";
        /// <summary>
        /// If a caller appends a null suffix with +, the fragment comes back unchanged, because C#
        /// string concatenation treats null as an empty string.
        /// </summary>
        private static string update_message_sponsor_eng = "Downloading images for sponsors: ";
        public static string update_message_sponsor
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_sponsor_de;


                    case EventLanguage.English:
                        return update_message_sponsor_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string update_message_app_location_de = "Bilder für den Veranstaltungsort werden heruntergeladen: ";
        /// <summary>
        /// The English noun is the plural "event-locations", while the German is the singular "den
        /// Veranstaltungsort". Both keep the trailing ": ".
        /// </summary>
        private static string update_message_app_location_eng = "Downloading images for event-locations: ";
        public static string update_message_app_location
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_app_location_de;


                    case EventLanguage.English:
                        return update_message_app_location_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string update_message_news_de = "Bilder für die News werden heruntergeladen: ";
        /// <summary>
        /// The German text keeps the English word "News". The English reads "news pictures" instead
        /// of following the "images for ..." frame of the others, but it ends with the same ": ".
        /// </summary>
        private static string update_message_news_eng = "Downloading news pictures: ";
        public static string update_message_news
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_message_news_de;


                    case EventLanguage.English:
                        return update_message_news_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Close duplicate of update_loading, kept as a separate pair.
        /// </summary>
        private static string loading_message_de = "Lade Daten...";
        /// <summary>
        /// The German sides of this pair and update_loading are both "Lade Daten...". Only English
        /// readers ever see a difference between the two properties: a capital D here and a
        /// lower-case d there.
        /// </summary>
        private static string loading_message_eng = "Loading Data...";
        /// <summary>
        /// Shares the "...ing Data..." English frame with saving_message and removing_message
        /// below, so the three texts read as a matching set.
        /// </summary>
        public static string loading_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return loading_message_de;


                    case EventLanguage.English:
                        return loading_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German uses the first-person verb form "Speichere", matching "Lade" in
        /// loading_message. The English uses the -ing form, "Saving".
        /// </summary>
        private static string saving_message_de = "Speichere Daten...";
        private static string saving_message_eng = "Saving Data...";
        public static string saving_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return saving_message_de;


                    case EventLanguage.English:
                        return saving_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German verb "Lösche" has the same root as userprofile_remove_event_popup_de. The
        /// English says "Removing" here but "Deleting" there.
        /// </summary>
        private static string removing_message_de = "Lösche Daten...";
        private static string removing_message_eng = "Removing Data...";
        public static string removing_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return removing_message_de;


                    case EventLanguage.English:
                        return removing_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Two sentences in each language. The German ends with a period and the English with an
        /// exclamation mark.
        /// </summary>
        private static string nothing_here_yet_de = "Keine Einträge vorhanden. Probieren Sie es später noch einmal.";
        private static string nothing_here_yet_eng = "There is nothing here yet. Please try again later!";
        /// <summary>
        /// A generic empty-list text. agenda_nodata_message, myagenda_notadded_message and the
        /// *_search_notfound_message group hold wording for more specific cases.
        /// </summary>
        public static string nothing_here_yet
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return nothing_here_yet_de;


                    case EventLanguage.English:
                        return nothing_here_yet_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both texts end with a colon and no trailing space. They read as a heading over a list,
        /// not as a prefix for text on the same line.
        /// </summary>
        private static string eventlist_past_de = "Vergangene Veranstaltungen:";
        private static string eventlist_past_eng = "Past Events:";
        public static string eventlist_past
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_past_de;


                    case EventLanguage.English:
                        return eventlist_past_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The English "Eventlist" is one word, while the German is the plural "Veranstaltungen".
        /// eventlist_past spells the English noun "Events".
        /// </summary>
        private static string event_list_title_de = "Veranstaltungen";
        private static string event_list_title_eng = "Eventlist";
        public static string event_list_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_list_title_de;


                    case EventLanguage.English:
                        return event_list_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string salutation_title_de = "Grußwort";
        private static string salutation_title_eng = "Salutation";
        public static string salutation_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return salutation_title_de;


                    case EventLanguage.English:
                        return salutation_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// No other session title pair exists in this class, so this property is the only source of
        /// that heading. The _firstpage part of the name adds no logic to the getter.
        /// </summary>
        private static string session_details_title_firstpage_de = "Vortragsdetails";
        private static string session_details_title_firstpage_eng = "Session details";
        public static string session_details_title_firstpage
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return session_details_title_firstpage_de;


                    case EventLanguage.English:
                        return session_details_title_firstpage_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// All four session_details agenda pairs spell "MyAgenda" as one word in German and "My
        /// Agenda" with a space in English.
        /// </summary>
        private static string session_details_add_to_my_agenda_de = "Zu MyAgenda hinzufügen";
        private static string session_details_add_to_my_agenda_eng = "Add to My Agenda";
        public static string session_details_add_to_my_agenda
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return session_details_add_to_my_agenda_de;


                    case EventLanguage.English:
                        return session_details_add_to_my_agenda_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// This pair and the add pair above are imperative actions. The _added and _removed pairs
        /// below are past-tense confirmations.
        /// </summary>
        private static string session_details_remove_from_my_agenda_de = "Von MyAgenda entfernen";
        private static string session_details_remove_from_my_agenda_eng = "Remove from My Agenda";
        public static string session_details_remove_from_my_agenda
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return session_details_remove_from_my_agenda_de;


                    case EventLanguage.English:
                        return session_details_remove_from_my_agenda_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// A past-tense confirmation after adding. Neither language ends it with a period.
        /// </summary>
        private static string session_details_added_to_my_agenda_de = "Zu MyAgenda hinzugefügt";
        private static string session_details_added_to_my_agenda_eng = "Added to My Agenda";
        public static string session_details_added_to_my_agenda
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return session_details_added_to_my_agenda_de;


                    case EventLanguage.English:
                        return session_details_added_to_my_agenda_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Mirrors session_details_added_to_my_agenda word for word, except for the verb and
        /// preposition.
        /// </summary>
        private static string session_details_removed_from_my_agenda_de = "Von MyAgenda entfernt";
        private static string session_details_removed_from_my_agenda_eng = "Removed from My Agenda";
        public static string session_details_removed_from_my_agenda
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return session_details_removed_from_my_agenda_de;


                    case EventLanguage.English:
                        return session_details_removed_from_my_agenda_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages use the same word here; the switch is kept so every property behaves the
        /// same for an unhandled language.
        /// </summary>
        private static string connect_title_de = "Connect";
        private static string connect_title_eng = "Connect";
        public static string connect_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_title_de;


                    case EventLanguage.English:
                        return connect_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// As with connect_title, both sides hold "Update", so German readers also see the English
        /// word.
        /// </summary>
        private static string update_title_de = "Update";
        private static string update_title_eng = "Update";
        public static string update_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return update_title_de;


                    case EventLanguage.English:
                        return update_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German keeps the loan word "Account" in "Mein Account". userprofile_account_updated
        /// repeats that phrase.
        /// </summary>
        private static string userprofile_title_de = "Mein Account";
        private static string userprofile_title_eng = "My Account";
        public static string userprofile_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_title_de;


                    case EventLanguage.English:
                        return userprofile_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Phrased in the first person in both languages ("mein Bild", "my image"), and neither
        /// ends with punctuation.
        /// </summary>
        private static string userprofile_show_image_in_participant_list_de = "Zeige mein Bild in der Teilnehmerliste";
        private static string userprofile_show_image_in_participant_list_eng = "Show my image in the participant list";
        public static string userprofile_show_image_in_participant_list
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_show_image_in_participant_list_de;


                    case EventLanguage.English:
                        return userprofile_show_image_in_participant_list_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends in a space so the event name can follow directly, e.g. "Deleting event " + name.
        /// </summary>
        private static string userprofile_remove_event_popup_de = "Lösche Veranstaltung ";
        /// <summary>
        /// Worked example: for an event named "Summit", German yields "Lösche Veranstaltung Summit"
        /// and English "Deleting event Summit". Neither fragment adds closing punctuation, so the
        /// caller must supply any.
        /// </summary>
        private static string userprofile_remove_event_popup_eng = "Deleting event ";
        public static string userprofile_remove_event_popup
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_remove_event_popup_de;


                    case EventLanguage.English:
                        return userprofile_remove_event_popup_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German title says "Gespeicherte" (saved) where the English says "Downloaded".
        /// </summary>
        private static string userprofile_downloaded_events_title_de = "Gespeicherte Veranstaltungen";
        private static string userprofile_downloaded_events_title_eng = "Downloaded events";
        public static string userprofile_downloaded_events_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_downloaded_events_title_de;


                    case EventLanguage.English:
                        return userprofile_downloaded_events_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Neither language ends with a period. userprofile_data_saved holds a shorter profile
        /// confirmation.
        /// </summary>
        private static string userprofile_account_updated_de = "Mein Account wurde aktualisiert";
        private static string userprofile_account_updated_eng = "My Account updated";
        public static string userprofile_account_updated
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_account_updated_de;


                    case EventLanguage.English:
                        return userprofile_account_updated_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The search hints here come in two kinds. Some name the fields searched, like this one or
        /// "Title / Speaker". Others are a bare "Search", shared by the speaker, participants and
        /// chat overview bars, and in English also by news.
        /// </summary>
        private static string event_searchbar_Text_de = "Nach Eventnamen suchen";
        private static string event_searchbar_Text_eng = "Search by Event Name";
        public static string event_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_searchbar_Text_de;


                    case EventLanguage.English:
                        return event_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The slash with spaces lists two searchable fields in one hint. documents_searchbar_Text
        /// and connect_searchbar_Text use the same pattern.
        /// </summary>
        private static string agenda_searchbar_Text_de = "Vortragstitel / Referent";
        private static string agenda_searchbar_Text_eng = "Title / Speaker";
        public static string agenda_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return agenda_searchbar_Text_de;


                    case EventLanguage.English:
                        return agenda_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Same texts as agenda_searchbar_Text, kept separate so the two search bars can change
        /// independently.
        /// </summary>
        private static string myagenda_searchbar_Text_de = "Vortragstitel / Referent";
        private static string myagenda_searchbar_Text_eng = "Title / Speaker";
        public static string myagenda_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return myagenda_searchbar_Text_de;


                    case EventLanguage.English:
                        return myagenda_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Matches participants_searchbar_Text and chat_overview_searchbar_Text in both languages.
        /// news_searchbar_Text differs only in German, where it reads "Suchen" instead of "Suche".
        /// </summary>
        private static string speaker_searchbar_Text_de = "Suche";
        private static string speaker_searchbar_Text_eng = "Search";
        public static string speaker_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return speaker_searchbar_Text_de;


                    case EventLanguage.English:
                        return speaker_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string participants_searchbar_Text_de = "Suche";
        private static string participants_searchbar_Text_eng = "Search";
        public static string participants_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return participants_searchbar_Text_de;


                    case EventLanguage.English:
                        return participants_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German text is the generic "Suche" while the English text is "Location", so the two
        /// languages show different hints in this search bar.
        /// </summary>
        private static string locations_searchbar_Text_de = "Suche";
        private static string locations_searchbar_Text_eng = "Location";
        public static string locations_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return locations_searchbar_Text_de;


                    case EventLanguage.English:
                        return locations_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Uses the same two-field pattern as agenda_searchbar_Text, with an author in place of a
        /// speaker.
        /// </summary>
        private static string documents_searchbar_Text_de = "Titel / Autor";
        private static string documents_searchbar_Text_eng = "Title / Author";
        public static string documents_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return documents_searchbar_Text_de;


                    case EventLanguage.English:
                        return documents_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The hint is only the category noun, singular in both languages.
        /// </summary>
        private static string exhibitor_searchbar_Text_de = "Aussteller";
        private static string exhibitor_searchbar_Text_eng = "Exhibitor";
        public static string exhibitor_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return exhibitor_searchbar_Text_de;


                    case EventLanguage.English:
                        return exhibitor_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold the same word, so the German and English cases return equal strings.
        /// </summary>
        private static string twitter_searchbar_Text_de = "Twitter";
        private static string twitter_searchbar_Text_eng = "Twitter";
        public static string twitter_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return twitter_searchbar_Text_de;


                    case EventLanguage.English:
                        return twitter_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German adds "name" ("Sponsorname"), while the English is just "Sponsor".
        /// </summary>
        private static string sponsor_searchbar_Text_de = "Sponsorname";
        private static string sponsor_searchbar_Text_eng = "Sponsor";
        public static string sponsor_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return sponsor_searchbar_Text_de;


                    case EventLanguage.English:
                        return sponsor_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The field order differs by language. The German lists the last name first ("Name /
        /// Vorname"), and the English lists the first name first.
        /// </summary>
        private static string connect_searchbar_Text_de = "Name / Vorname";
        private static string connect_searchbar_Text_eng = "First name / Last name";
        public static string connect_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_searchbar_Text_de;


                    case EventLanguage.English:
                        return connect_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string chat_overview_searchbar_Text_de = "Suche";
        private static string chat_overview_searchbar_Text_eng = "Search";
        public static string chat_overview_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_overview_searchbar_Text_de;


                    case EventLanguage.English:
                        return chat_overview_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German text is empty while the English one has content, so a German conference gets
        /// "" from this property, not null.
        /// </summary>
        private static string chat_empty_state_title_de = "";
        /// <summary>
        /// string.IsNullOrEmpty returns true for the German value and false for the English one. A
        /// caller that branches on it takes different paths depending on the language.
        /// </summary>
        private static string chat_empty_state_title_eng = "Introduce yourself to key people of your industry.";
        public static string chat_empty_state_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_empty_state_title_de;


                    case EventLanguage.English:
                        return chat_empty_state_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The only texts in this class written entirely in capitals, in both languages. No case
        /// conversion is needed to show them that way.
        /// </summary>
        private static string chat_empty_state_button_de = "KONTAKTLISTE";
        private static string chat_empty_state_button_eng = "CONTACT LIST";
        public static string chat_empty_state_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_empty_state_button_de;


                    case EventLanguage.English:
                        return chat_empty_state_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German is the infinitive "Suchen", unlike the "Suche" of the other generic search
        /// hints. The English is "Search" in every case.
        /// </summary>
        private static string news_searchbar_Text_de = "Suchen";
        private static string news_searchbar_Text_eng = "Search";
        public static string news_searchbar_Text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return news_searchbar_Text_de;


                    case EventLanguage.English:
                        return news_searchbar_Text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German ends with a period and the English does not. Every other
        /// *_search_notfound_message text ends with a period in both languages.
        /// </summary>
        private static string event_search_notfound_message_de = "Keine passende Veranstaltung gefunden.";
        private static string event_search_notfound_message_eng = "No matching event found";
        public static string event_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_search_notfound_message_de;


                    case EventLanguage.English:
                        return event_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The agenda and myagenda not-found texts hold identical strings in both languages, but
        /// each has its own pair and property.
        /// </summary>
        private static string agenda_search_notfound_message_de = "Keinen passenden Vortrag gefunden.";
        private static string agenda_search_notfound_message_eng = "No matching presentation found.";
        public static string agenda_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return agenda_search_notfound_message_de;


                    case EventLanguage.English:
                        return agenda_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string myagenda_search_notfound_message_de = "Keinen passenden Vortrag gefunden.";
        private static string myagenda_search_notfound_message_eng = "No matching presentation found.";
        public static string myagenda_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return myagenda_search_notfound_message_de;


                    case EventLanguage.English:
                        return myagenda_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German calls the speaker "Referenten", the same noun as agenda_searchbar_Text_de.
        /// </summary>
        private static string speaker_search_notfound_message_de = "Keinen passenden Referenten gefunden.";
        private static string speaker_search_notfound_message_eng = "No matching speaker found.";
        public static string speaker_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return speaker_search_notfound_message_de;


                    case EventLanguage.English:
                        return speaker_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string participants_search_notfound_message_de = "Keinen passenden Teilnehmer gefunden.";
        private static string participants_search_notfound_message_eng = "No matching participant found.";
        public static string participants_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return participants_search_notfound_message_de;


                    case EventLanguage.English:
                        return participants_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German keeps the loan word "Location" instead of a German noun.
        /// </summary>
        private static string locations_search_notfound_message_de = "Keine passende Location gefunden.";
        private static string locations_search_notfound_message_eng = "No matching location found.";
        public static string locations_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return locations_search_notfound_message_de;


                    case EventLanguage.English:
                        return locations_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German uses neuter agreement ("Kein passendes"), while the agenda, speaker and
        /// exhibitor texts use the masculine "Keinen passenden".
        /// </summary>
        private static string documents_search_notfound_message_de = "Kein passendes Dokument gefunden.";
        private static string documents_search_notfound_message_eng = "No matching document found.";
        public static string documents_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return documents_search_notfound_message_de;


                    case EventLanguage.English:
                        return documents_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string exhibitor_search_notfound_message_de = "Keinen passenden Aussteller gefunden.";
        private static string exhibitor_search_notfound_message_eng = "No matching exhibitor found.";
        public static string exhibitor_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return exhibitor_search_notfound_message_de;


                    case EventLanguage.English:
                        return exhibitor_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Plural in both languages, like news_search_notfound_message. The other not-found texts
        /// name a single item.
        /// </summary>
        private static string twitter_search_notfound_message_de = "Keine passenden Tweets gefunden.";
        private static string twitter_search_notfound_message_eng = "No matching tweets found.";
        public static string twitter_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return twitter_search_notfound_message_de;


                    case EventLanguage.English:
                        return twitter_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string sponsor_search_notfound_message_de = "Keinen passenden Sponsoren gefunden.";
        private static string sponsor_search_notfound_message_eng = "No matching sponsor found.";
        public static string sponsor_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return sponsor_search_notfound_message_de;


                    case EventLanguage.English:
                        return sponsor_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Same texts as participants_search_notfound_message, kept as their own pair.
        /// </summary>
        private static string connect_search_notfound_message_de = "Keinen passenden Teilnehmer gefunden.";
        private static string connect_search_notfound_message_eng = "No matching participant found.";
        public static string connect_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_search_notfound_message_de;


                    case EventLanguage.English:
                        return connect_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string news_search_notfound_message_de = "Keine passenden News gefunden.";
        private static string news_search_notfound_message_eng = "No matching news found.";
        public static string news_search_notfound_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return news_search_notfound_message_de;


                    case EventLanguage.English:
                        return news_search_notfound_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends with "..." in both languages, like registration_running, and has no trailing space
        /// after it.
        /// </summary>
        private static string login_authenticating_de = "Authentifizierung...";
        private static string login_authenticating_eng = "Authenticating...";
        public static string login_authenticating
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return login_authenticating_de;


                    case EventLanguage.English:
                        return login_authenticating_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string login_lost_password_de = "Passwort vergessen?";
        private static string login_lost_password_eng = "Lost password?";
        public static string login_lost_password
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return login_lost_password_de;


                    case EventLanguage.English:
                        return login_lost_password_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// This title and the message below belong to the same forced-logout alert. The message
        /// says the stored credentials are invalid, and the title asks the user to log in again.
        /// </summary>
        private static string login_popup_user_force_log_out_invalid_credential_title_de = "Bitte erneut anmelden";
        private static string login_popup_user_force_log_out_invalid_credential_title_eng = "Please log in again";
        public static string login_popup_user_force_log_out_invalid_credential_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return login_popup_user_force_log_out_invalid_credential_title_de;


                    case EventLanguage.English:
                        return login_popup_user_force_log_out_invalid_credential_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string login_popup_user_force_log_out_invalid_credential_message_de = "Die gespeicherten Benutzerdaten sind nicht korrekt.";
        private static string login_popup_user_force_log_out_invalid_credential_message_eng = "The stored user credentials are invalid.";
        public static string login_popup_user_force_log_out_invalid_credential_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return login_popup_user_force_log_out_invalid_credential_message_de;


                    case EventLanguage.English:
                        return login_popup_user_force_log_out_invalid_credential_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both titles end with a period, unlike the bare "Fehler"/"Error" of
        /// wrong_password_popup_title.
        /// </summary>
        private static string wrong_login_popup_title_de = "Anmelden nicht möglich.";
        private static string wrong_login_popup_title_eng = "Login not successful.";
        public static string wrong_login_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_login_popup_title_de;


                    case EventLanguage.English:
                        return wrong_login_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Identical in both languages to wrong_registration_popup_description, so a failed login
        /// and a failed registration give the same advice.
        /// </summary>
        private static string wrong_login_popup_description_de = "Bitte überprüfen Sie Ihren Benutzernamen oder Passwort.";
        private static string wrong_login_popup_description_eng = "Please check your username or password.";
        public static string wrong_login_popup_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_login_popup_description_de;


                    case EventLanguage.English:
                        return wrong_login_popup_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string registration_running_de = "Registrierung...";
        private static string registration_running_eng = "Registration...";
        public static string registration_running
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return registration_running_de;


                    case EventLanguage.English:
                        return registration_running_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Mirrors wrong_login_popup_title word for word, with "Registrierung"/"Registration" in
        /// place of the login noun.
        /// </summary>
        private static string wrong_registration_popup_title_de = "Registrierung nicht möglich.";
        private static string wrong_registration_popup_title_eng = "Registration not successful.";
        public static string wrong_registration_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_registration_popup_title_de;


                    case EventLanguage.English:
                        return wrong_registration_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string wrong_registration_popup_description_de = "Bitte überprüfen Sie Ihren Benutzernamen oder Passwort.";
        private static string wrong_registration_popup_description_eng = "Please check your username or password.";
        public static string wrong_registration_popup_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_registration_popup_description_de;


                    case EventLanguage.English:
                        return wrong_registration_popup_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends in ": " so the size can be appended, e.g. "Document size: " + "2 MB".
        /// </summary>
        private static string documents_popup_title_de = "Dokumentgröße: ";
        /// <summary>
        /// Worked example: for a size string of "2 MB", German yields "Dokumentgröße: 2 MB".
        /// documents_size_prefix holds the shorter "Größe: "/"Size: ".
        /// </summary>
        private static string documents_popup_title_eng = "Document size: ";
        public static string documents_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return documents_popup_title_de;


                    case EventLanguage.English:
                        return documents_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German asks about "laden" (loading) where the English says "download". Both are
        /// questions ending with a question mark.
        /// </summary>
        private static string documents_popup_subtitle_de = "Möchten Sie das Dokument laden?";
        private static string documents_popup_subtitle_eng = "Do you want to download the document?";
        public static string documents_popup_subtitle
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return documents_popup_subtitle_de;


                    case EventLanguage.English:
                        return documents_popup_subtitle_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Starts with a space because the caller puts a name in front of it, e.g. name + " has
        /// stored the following contact details:".
        /// </summary>
        private static string connect_popup_title_de = " hat folgende Kontaktmöglichkeiten hinterlegt:";
        /// <summary>
        /// Worked example: with the name "NAME", English gives "NAME has stored the following
        /// contact details:". The fragment's leading space already supplies the gap, so adding
        /// another space would produce a double space.
        /// </summary>
        private static string connect_popup_title_eng = " has stored the following contact details:";
        public static string connect_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_popup_title_de;


                    case EventLanguage.English:
                        return connect_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Despite "connect" in the name, this title says that authentication failed. The
        /// description below gives the name-mismatch reason.
        /// </summary>
        private static string connect_error_popup_title_de = "Authentifizierung fehlgeschlagen.";
        private static string connect_error_popup_title_eng = "Authentication failed.";
        public static string connect_error_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_error_popup_title_de;


                    case EventLanguage.English:
                        return connect_error_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Names a mismatch between the chosen name and the linked social-network user.
        /// connect_Subheader_text1 states the same matching rule before any attempt.
        /// </summary>
        private static string connect_error_popup_description_de = "Der ausgewählt Name passt leider nicht zum angemeldeten Xing Benutzer.";
        private static string connect_error_popup_description_eng = "The choosen name does not fit to the registerd Xing user.";
        public static string connect_error_popup_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_error_popup_description_de;


                    case EventLanguage.English:
                        return connect_error_popup_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The field name differs from connect_error_popup_title by one word ("connection" versus
        /// "connect"). This pair speaks of a failed connection, the other of failed authentication.
        /// </summary>
        private static string connection_error_popup_title_de = "Verbindung fehlgeschlagen.";
        private static string connection_error_popup_title_eng = "Connection failed.";
        public static string connection_error_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connection_error_popup_title_de;


                    case EventLanguage.English:
                        return connection_error_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string connection_error_popup_description_de = "Leider konnten wir keine Verbindung aufbauen.";
        private static string connection_error_popup_description_eng = "Unfortunately, we could not establish a connection.";
        public static string connection_error_popup_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connection_error_popup_description_de;


                    case EventLanguage.English:
                        return connection_error_popup_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// A question, named with connection_error_popup_cancel as the two choices of one dialog.
        /// alert_button_caption_retry holds a different, non-question retry word.
        /// </summary>
        private static string connection_error_popup_retry_de = "Erneut versuchen?";
        private static string connection_error_popup_retry_eng = "Try again?";
        public static string connection_error_popup_retry
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connection_error_popup_retry_de;


                    case EventLanguage.English:
                        return connection_error_popup_retry_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Holds the same texts as alert_button_caption_cancel and
        /// salutation_wifi_recommended_popup_cancel_button.
        /// </summary>
        private static string connection_error_popup_cancel_de = "Abbrechen";
        private static string connection_error_popup_cancel_eng = "Cancel";
        public static string connection_error_popup_cancel
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connection_error_popup_cancel_de;


                    case EventLanguage.English:
                        return connection_error_popup_cancel_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// password_recovery_error_popup_title and pw_intenet_or_other_problem_title hold the same
        /// "Fehler"/"Error" pair.
        /// </summary>
        private static string wrong_password_popup_title_de = "Fehler";
        private static string wrong_password_popup_title_eng = "Error";
        public static string wrong_password_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_password_popup_title_de;


                    case EventLanguage.English:
                        return wrong_password_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string wrong_password_popup_description_de = "Das eingegebene Passwort ist leider nicht korrekt.";
        private static string wrong_password_popup_description_eng = "Unfortunately, the entered password is not correct.";
        public static string wrong_password_popup_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_password_popup_description_de;


                    case EventLanguage.English:
                        return wrong_password_popup_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold the same word.
        /// </summary>
        private static string evaluation_submitted_popup_title_de = "Evaluation";
        private static string evaluation_submitted_popup_title_eng = "Evaluation";
        public static string evaluation_submitted_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return evaluation_submitted_popup_title_de;


                    case EventLanguage.English:
                        return evaluation_submitted_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Identical in both languages to interactive_submitted_popup_message.
        /// </summary>
        private static string evaluation_submitted_popup_message_de = "Ihre Antworten wurden erfolgreich gespeichert.";
        private static string evaluation_submitted_popup_message_eng = "Your answers are successfully stored.";
        public static string evaluation_submitted_popup_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return evaluation_submitted_popup_message_de;


                    case EventLanguage.English:
                        return evaluation_submitted_popup_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// One of several "Ok" pairs that are equal in both languages, along with
        /// interactive_submitted_popup_button, email_copied_to_clipboard_cancel and
        /// alert_button_caption_ok.
        /// </summary>
        private static string evaluation_submitted_popup_button_de = "Ok";
        private static string evaluation_submitted_popup_button_eng = "Ok";
        public static string evaluation_submitted_popup_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return evaluation_submitted_popup_button_de;


                    case EventLanguage.English:
                        return evaluation_submitted_popup_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Apart from this title, the interactive popup's texts match the evaluation popup above
        /// word for word.
        /// </summary>
        private static string interactive_submitted_popup_title_de = "Interaktiv";
        private static string interactive_submitted_popup_title_eng = "Interactive";
        public static string interactive_submitted_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return interactive_submitted_popup_title_de;


                    case EventLanguage.English:
                        return interactive_submitted_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string interactive_submitted_popup_message_de = "Ihre Antworten wurden erfolgreich gespeichert.";
        private static string interactive_submitted_popup_message_eng = "Your answers are successfully stored.";
        public static string interactive_submitted_popup_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return interactive_submitted_popup_message_de;


                    case EventLanguage.English:
                        return interactive_submitted_popup_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string interactive_submitted_popup_button_de = "Ok";
        private static string interactive_submitted_popup_button_eng = "Ok";
        public static string interactive_submitted_popup_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return interactive_submitted_popup_button_de;


                    case EventLanguage.English:
                        return interactive_submitted_popup_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The title repeats the confirm caption of the same popup, "Herunterladen"/"Download".
        /// </summary>
        private static string salutation_wifi_recommended_popup_title_de = "Herunterladen";
        private static string salutation_wifi_recommended_popup_title_eng = "Download";
        public static string salutation_wifi_recommended_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return salutation_wifi_recommended_popup_title_de;


                    case EventLanguage.English:
                        return salutation_wifi_recommended_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages give a two-minute figure, like event_download_loading_hint. The German
        /// says the download takes about 2 minutes, and the English says it could last up to 2
        /// minutes.
        /// </summary>
        private static string salutation_wifi_recommended_popup_message_de = "Wir empfehlen eine WLAN Verbindung, um die Veranstaltungsdaten herunterzuladen. Der Download dauert etwa 2 Minuten.";
        private static string salutation_wifi_recommended_popup_message_eng = "We recommend a WLAN connection to download the conference data. The download could last up to 2 minutes.";
        public static string salutation_wifi_recommended_popup_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return salutation_wifi_recommended_popup_message_de;


                    case EventLanguage.English:
                        return salutation_wifi_recommended_popup_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string salutation_wifi_recommended_popup_cancel_button_de = "Abbrechen";
        private static string salutation_wifi_recommended_popup_cancel_button_eng = "Cancel";
        public static string salutation_wifi_recommended_popup_cancel_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return salutation_wifi_recommended_popup_cancel_button_de;


                    case EventLanguage.English:
                        return salutation_wifi_recommended_popup_cancel_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Despite "ignore" in the name, the caption is the download action itself, the same text
        /// as the popup title.
        /// </summary>
        private static string salutation_wifi_recommended_popup_ignore_button_de = "Herunterladen";
        private static string salutation_wifi_recommended_popup_ignore_button_eng = "Download";
        public static string salutation_wifi_recommended_popup_ignore_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return salutation_wifi_recommended_popup_ignore_button_de;


                    case EventLanguage.English:
                        return salutation_wifi_recommended_popup_ignore_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Error title shown when password recovery fails; same text as
        /// wrong_password_popup_title.
        /// </summary>
        private static string password_recovery_error_popup_title_de = "Fehler";
        private static string password_recovery_error_popup_title_eng = "Error";
        public static string password_recovery_error_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return password_recovery_error_popup_title_de;


                    case EventLanguage.English:
                        return password_recovery_error_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German asks for a valid e-mail address, and the English for a valid e-mail. Both end
        /// with a period.
        /// </summary>
        private static string password_recovery_error_description_de = "Bitte verwenden Sie eine gültige E-Mail Adresse.";
        private static string password_recovery_error_description_eng = "Please enter valid e-mail.";
        public static string password_recovery_error_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return password_recovery_error_description_de;


                    case EventLanguage.English:
                        return password_recovery_error_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The success title, named alongside password_recovery_description. The error pair above
        /// covers the failing case.
        /// </summary>
        private static string password_recovery_popup_title_de = "Erfolgreich";
        private static string password_recovery_popup_title_eng = "Successful";
        public static string password_recovery_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return password_recovery_popup_title_de;


                    case EventLanguage.English:
                        return password_recovery_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German has no final period, while the English has one.
        /// </summary>
        private static string password_recovery_description_de = "Bitte überprüfen Sie Ihre E-Mail";
        private static string password_recovery_description_eng = "Please check your e-mail.";
        public static string password_recovery_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return password_recovery_description_de;


                    case EventLanguage.English:
                        return password_recovery_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// A one-word confirmation in each language, with no punctuation.
        /// </summary>
        private static string userprofile_data_saved_de = "Gespeichert";
        private static string userprofile_data_saved_eng = "Saved";
        public static string userprofile_data_saved
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_data_saved_de;


                    case EventLanguage.English:
                        return userprofile_data_saved_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German ends with a period and the English does not.
        /// </summary>
        private static string userprofile_invalid_email_error_de = "Ungültige Emailadresse.";
        private static string userprofile_invalid_email_error_eng = "Invalid e-mail";
        public static string userprofile_invalid_email_error
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_invalid_email_error_de;


                    case EventLanguage.English:
                        return userprofile_invalid_email_error_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string userprofile_empty_password_error_de = "Bitte geben Sie ein Passwort ein.";
        private static string userprofile_empty_password_error_eng = "Please enter your password.";
        public static string userprofile_empty_password_error
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return userprofile_empty_password_error_de;


                    case EventLanguage.English:
                        return userprofile_empty_password_error_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// This initializer runs once, when StringConfig is first initialized. It reads
        /// AppThemeProperties.CurrentConference at that moment, so CurrentConference must already
        /// be set before any member of this class is touched. The conference name it captures does
        /// not change when the current conference changes later, while Language is still read fresh
        /// on each get.
        /// </summary>
        private static string email_subject_de = "Kontakt " + AppThemeProperties.CurrentConference.ConferenceName;
        /// <summary>
        /// Declared between the two subject fields. The order is irrelevant for plain literals and
        /// matters only for initializers that read other fields.
        /// </summary>
        private static string email_popup_title_de = "E-Mail Account";
        private static string email_popup_subtitle_de = "Ihr E-Mail Account ist nicht eingerichtet.";
        /// <summary>
        /// Captures ConferenceName once, at type initialization, in the same way as
        /// email_subject_de.
        /// </summary>
        private static string email_subject_eng = "Contact " + AppThemeProperties.CurrentConference.ConferenceName;
        /// <summary>
        /// No static constructor is declared, so C# only guarantees that these initializers run
        /// before the first static field is used, and possibly earlier than the first property
        /// read. An exception thrown while they run surfaces as TypeInitializationException, and
        /// every later access to any member of the class throws again.
        /// </summary>
        private static string email_popup_title_eng = "E-mail account";
        /// <summary>
        /// The German ends with a period and the English with an exclamation mark.
        /// </summary>
        private static string email_popup_subtitle_eng = "Your e-mail account is not set up!";
        /// <summary>
        /// Returns the subject text built during type initialization. Only the choice of language
        /// is made per call.
        /// </summary>
        public static string email_subject
        {
            get
            {
                // Worked example: if ConferenceName was "Expo" at initialization, German returns
                // "Kontakt Expo" and English "Contact Expo". If ConferenceName was null,
                // concatenation treats it as empty and the results are "Kontakt " and "Contact ".
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return email_subject_de;


                    case EventLanguage.English:
                        return email_subject_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        public static string email_popup_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return email_popup_title_de;


                    case EventLanguage.English:
                        return email_popup_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        public static string email_popup_subtitle
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return email_popup_subtitle_de;


                    case EventLanguage.English:
                        return email_popup_subtitle_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Holds the same "Fehler"/"Error" title as wrong_password_popup_title. Only the
        /// description that goes with it differs.
        /// </summary>
        private static string pw_intenet_or_other_problem_title_de = "Fehler";
        private static string pw_intenet_or_other_problem_title_eng = "Error";
        public static string pw_intenet_or_other_problem_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return pw_intenet_or_other_problem_title_de;


                    case EventLanguage.English:
                        return pw_intenet_or_other_problem_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Two sentences in each language: one asks the user to restart the app, the other to make
        /// sure there is an internet connection.
        /// </summary>
        private static string pw_intenet_or_other_problem_description_de = "Bitte schließen Sie die App und starten Sie erneut. Stellen Sie sicher, dass Sie über eine Internetverbindung verfügen.";
        private static string pw_intenet_or_other_problem_description_eng = "Please close the app and restart the app again. Ensure that you have an internet connection.";
        public static string pw_intenet_or_other_problem_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return pw_intenet_or_other_problem_description_de;


                    case EventLanguage.English:
                        return pw_intenet_or_other_problem_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold null, so callers get null from this property in either language.
        /// </summary>
        private static string email_copied_to_clipboard_title_de = null;
        private static string email_copied_to_clipboard_title_eng = null;
        public static string email_copied_to_clipboard_title
        {
            get
            {
                // Returns null without throwing. Only the default branch throws, so even a null
                // title still requires a handled language.
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return email_copied_to_clipboard_title_de;


                    case EventLanguage.English:
                        return email_copied_to_clipboard_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both texts spell "Email" without a hyphen, unlike the "E-Mail"/"e-mail" used in other
        /// texts here.
        /// </summary>
        private static string email_copied_to_clipboard_description_de = "Email wurde in die Zwischenablage kopiert.";
        private static string email_copied_to_clipboard_description_eng = "Email was copied to the clipboard.";
        public static string email_copied_to_clipboard_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return email_copied_to_clipboard_description_de;


                    case EventLanguage.English:
                        return email_copied_to_clipboard_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The field name says cancel, but the caption is "Ok" in both languages.
        /// </summary>
        private static string email_copied_to_clipboard_cancel_de = "Ok";
        private static string email_copied_to_clipboard_cancel_eng = "Ok";
        public static string email_copied_to_clipboard_cancel
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return email_copied_to_clipboard_cancel_de;


                    case EventLanguage.English:
                        return email_copied_to_clipboard_cancel_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German "Fehlende Zugangsberechtigung" (missing access permission) is longer and more
        /// specific than the English "Access denied".
        /// </summary>
        private static string access_denied_title_de = "Fehlende Zugangsberechtigung";
        private static string access_denied_title_eng = "Access denied";
        public static string access_denied_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return access_denied_title_de;


                    case EventLanguage.English:
                        return access_denied_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string access_denied_message_de = "Sie sind für dieses Event nicht registriert.";
        private static string access_denied_message_eng = "You're not registered for this event.";
        public static string access_denied_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return access_denied_message_de;


                    case EventLanguage.English:
                        return access_denied_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Null in both languages, like email_copied_to_clipboard_title; only the message text is
        /// set for this alert.
        /// </summary>
        private static string event_not_available_title_de = null;
        private static string event_not_available_title_eng = null;
        public static string event_not_available_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_not_available_title_de;


                    case EventLanguage.English:
                        return event_not_available_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string event_not_available_message_de = "Das Event ist nicht mehr verfügbar.";
        private static string event_not_available_message_eng = "The event is not available anymore.";
        public static string event_not_available_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_not_available_message_de;


                    case EventLanguage.English:
                        return event_not_available_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// For an agenda with no entries at all. agenda_search_notfound_message covers a search
        /// that finds no hits.
        /// </summary>
        private static string agenda_nodata_message_de = "Es wurden keine Vorträge angelegt.";
        private static string agenda_nodata_message_eng = "No presentations available.";
        public static string agenda_nodata_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return agenda_nodata_message_de;


                    case EventLanguage.English:
                        return agenda_nodata_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The MyAgenda counterpart for when nothing has been chosen yet.
        /// myagenda_search_notfound_message covers an empty search result.
        /// </summary>
        private static string myagenda_notadded_message_de = "Keine Vorträge ausgewählt.";
        private static string myagenda_notadded_message_eng = "No presentations choosen.";
        public static string myagenda_notadded_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return myagenda_notadded_message_de;


                    case EventLanguage.English:
                        return myagenda_notadded_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// A fixed sentence with no placeholder, so no event name is inserted into it.
        /// </summary>
        private static string information_no_description_de = "Der Veranstalter hat keine Beschreibung für diese Veranstaltung angegeben.";
        private static string information_no_description_eng = "The organiser has not specified a description for this event.";
        public static string information_no_description
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return information_no_description_de;


                    case EventLanguage.English:
                        return information_no_description_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends in a space so the booth number can follow, e.g. "Booth: " + "A12".
        /// </summary>
        private static string booth_prefix_de = "Stand: ";
        private static string booth_prefix_eng = "Booth: ";
        public static string booth_prefix
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return booth_prefix_de;


                    case EventLanguage.English:
                        return booth_prefix_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German text has an embedded line break before the question, while the English text
        /// keeps everything on one line.
        /// </summary>
        private static string document_video_download_no_player_app_available_de = "Auf ihrem Gerät ist kein passender Video-Player installiert. Sie können das Video alternativ mit dem Browser herunterladen.\nVideo jetzt herunterladen?";
        /// <summary>
        /// A caller that splits on '\n' gets two parts in German and one in English.
        /// </summary>
        private static string document_video_download_no_player_app_available_eng = "There is no appropriate video player on your device but you can download the video via browser. Download now?";
        public static string document_video_download_no_player_app_available
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return document_video_download_no_player_app_available_de;


                    case EventLanguage.English:
                        return document_video_download_no_player_app_available_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }


        /// <summary>
        /// Two sentences in each language. The text announces that the app closes, but nothing in
        /// this getter closes anything.
        /// </summary>
        private static string app_permissions_not_granted_de = "Es wurden nicht alle notwendigen Berechtigungen gewährt. Die App wird jetzt geschlossen.";
        private static string app_permissions_not_granted_eng = "Not all necessary permissions were granted. The app will close now.";
        public static string app_permissions_not_granted
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return app_permissions_not_granted_de;


                    case EventLanguage.English:
                        return app_permissions_not_granted_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Combines a failure statement with the same advice as alert_message_check_internet, word
        /// for word in both languages.
        /// </summary>
        private static string event_download_internet_connection_error_de = "Event konnte nicht heruntergeladen werden. Bitte überprüfen Sie ihre Internetverbindung.";
        private static string event_download_internet_connection_error_eng = "Event download failed. Please check your internet connection.";
        public static string event_download_internet_connection_error
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_download_internet_connection_error_de;


                    case EventLanguage.English:
                        return event_download_internet_connection_error_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German has no final period, while the English has one.
        /// </summary>
        private static string social_profile_default_motto_de = "Ich freue mich auf Ihren Kontakt bei Xing";
        private static string social_profile_default_motto_eng = "I am happy about connection you with Xing.";
        public static string social_profile_default_motto
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return social_profile_default_motto_de;


                    case EventLanguage.English:
                        return social_profile_default_motto_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string user_profile_picture_creator_title_de = "Profilbild aufnehmen";
        private static string user_profile_picture_creator_title_eng = "Take Profile Picture";
        public static string user_profile_picture_creator_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_picture_creator_title_de;


                    case EventLanguage.English:
                        return user_profile_picture_creator_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Two sentences in each language, like the video-player text above, but without a line
        /// break.
        /// </summary>
        private static string user_profile_picture_no_camera_app_available_de = "Auf ihrem Gerät ist keine Kamera-App installiert. Sie können leider kein Profilfoto aufnehmen.";
        private static string user_profile_picture_no_camera_app_available_eng = "There is no appropriate camera app on your device. Unfortunately, taking pictures is not available.";
        public static string user_profile_picture_no_camera_app_available
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_picture_no_camera_app_available_de;


                    case EventLanguage.English:
                        return user_profile_picture_no_camera_app_available_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// A question in both languages. The name pairs it with
        /// user_profile_picture_reject_taken_picture as the other choice after a photo is taken.
        /// </summary>
        private static string user_profile_picture_use_new_picture_de = "Foto als neues Profilfoto verwenden?";
        private static string user_profile_picture_use_new_picture_eng = "Use new picture as new profile picture?";
        public static string user_profile_picture_use_new_picture
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_picture_use_new_picture_de;


                    case EventLanguage.English:
                        return user_profile_picture_use_new_picture_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string user_profile_picture_reject_taken_picture_de = "Aufgenommenes Foto verwerfen?";
        private static string user_profile_picture_reject_taken_picture_eng = "Reject picture?";
        public static string user_profile_picture_reject_taken_picture
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_picture_reject_taken_picture_de;


                    case EventLanguage.English:
                        return user_profile_picture_reject_taken_picture_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German uses "Hinweis" (notice) where the English uses "Message".
        /// alert_question_title_warning is the stronger counterpart.
        /// </summary>
        private static string alert_question_title_information_de = "Hinweis";
        private static string alert_question_title_information_eng = "Message";
        public static string alert_question_title_information
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_question_title_information_de;


                    case EventLanguage.English:
                        return alert_question_title_information_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string alert_question_title_warning_de = "Warnung";
        private static string alert_question_title_warning_eng = "Warning";
        public static string alert_question_title_warning
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_question_title_warning_de;


                    case EventLanguage.English:
                        return alert_question_title_warning_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string alert_message_check_internet_de = "Bitte überprüfen Sie ihre Internetverbindung.";
        private static string alert_message_check_internet_eng = "Please check your internet connection.";
        public static string alert_message_check_internet
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_message_check_internet_de;


                    case EventLanguage.English:
                        return alert_message_check_internet_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// One sentence in each language, stating that feedback is not sent to the server without
        /// an internet connection.
        /// </summary>
        private static string alert_message_no_feedback_submit_de = "Wenn keine Internetverbindung verfügbar ist, wird ihr Feedback nicht an den Server übermittelt.";
        private static string alert_message_no_feedback_submit_eng = "If no internet connection is available your feedback will not be delivered to the server.";
        public static string alert_message_no_feedback_submit
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_message_no_feedback_submit_de;


                    case EventLanguage.English:
                        return alert_message_no_feedback_submit_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string alert_button_caption_ok_de = "Ok";
        private static string alert_button_caption_ok_eng = "Ok";
        public static string alert_button_caption_ok
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_button_caption_ok_de;


                    case EventLanguage.English:
                        return alert_button_caption_ok_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string alert_button_caption_cancel_de = "Abbrechen";
        private static string alert_button_caption_cancel_eng = "Cancel";
        public static string alert_button_caption_cancel
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_button_caption_cancel_de;


                    case EventLanguage.English:
                        return alert_button_caption_cancel_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// A plain caption. connection_error_popup_retry is phrased as a question and uses
        /// different words.
        /// </summary>
        private static string alert_button_caption_retry_de = "Wiederholen";
        private static string alert_button_caption_retry_eng = "Retry";
        public static string alert_button_caption_retry
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_button_caption_retry_de;


                    case EventLanguage.English:
                        return alert_button_caption_retry_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string alert_button_caption_upload_de = "Hochladen";
        private static string alert_button_caption_upload_eng = "Upload";
        public static string alert_button_caption_upload
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return alert_button_caption_upload_de;


                    case EventLanguage.English:
                        return alert_button_caption_upload_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold the same word.
        /// </summary>
        private static string share_fenlarix_link_mail_subject_de = "Link";
        private static string share_fenlarix_link_mail_subject_eng = "Link";
        public static string share_fenlarix_link_mail_subject
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return share_fenlarix_link_mail_subject_de;


                    case EventLanguage.English:
                        return share_fenlarix_link_mail_subject_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold the same address literal, so the mail body does not vary with the
        /// conference language.
        /// </summary>
        private static string share_fenlarix_link_mail_message_body_de = "http://www.event-portal.example/";
        private static string share_fenlarix_link_mail_message_body_eng = "http://www.event-portal.example/";
        public static string share_fenlarix_link_mail_message_body
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return share_fenlarix_link_mail_message_body_de;


                    case EventLanguage.English:
                        return share_fenlarix_link_mail_message_body_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Type and size prefixes are declared together and share a trailing space, e.g. "Size: " +
        /// "2 MB". Each is served by its own property below.
        /// </summary>
        private static string documents_type_prefix_de = "Typ: ";
        /// <summary>
        /// Declared in de, de, eng, eng order instead of pair by pair. None of these initializers
        /// reads another field, so the order has no effect.
        /// </summary>
        private static string documents_size_prefix_de = "Größe: ";
        private static string documents_type_prefix_eng = "Type: ";
        private static string documents_size_prefix_eng = "Size: ";
        public static string documents_type_prefix
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return documents_type_prefix_de;


                    case EventLanguage.English:
                        return documents_type_prefix_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Worked example: "Größe: " + "3 MB" gives "Größe: 3 MB". documents_popup_title holds the
        /// longer "Dokumentgröße: ".
        /// </summary>
        public static string documents_size_prefix
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return documents_size_prefix_de;


                    case EventLanguage.English:
                        return documents_size_prefix_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Asks for a code and contains no placeholder. The code itself is not part of the text.
        /// </summary>
        private static string default_startview_text_de = "Bitte geben Sie Ihren Code ein um an die Konferenzdaten zu gelangen.";
        private static string default_startview_text_eng = "Please enter your code to access the conference data.";
        public static string default_startview_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return default_startview_text_de;


                    case EventLanguage.English:
                        return default_startview_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// This caption ends with a period in both languages, unlike the other button captions
        /// here.
        /// </summary>
        private static string connect_button_text_de = "Mit Xing Verbinden.";
        private static string connect_button_text_eng = "Connect with Xing.";
        public static string connect_button_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_button_text_de;


                    case EventLanguage.English:
                        return connect_button_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string connect_header_text_de = "Verbinden Sie Ihr Profil mit Xing.";
        private static string connect_header_text_eng = "Connect your profile with Xing.";
        public static string connect_header_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_header_text_de;


                    case EventLanguage.English:
                        return connect_header_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// States the rule that the first and last name must match the linked profile.
        /// connect_error_popup_description is the message for when they do not.
        /// </summary>
        private static string connect_Subheader_text1_de = "Damit das Verbinden des Profils funktioniert, müssen Vor- und Nachname mit Ihrem Profil übereinstimmen.";
        private static string connect_Subheader_text1_eng = "Your first and last name must match with your Profile that the connection will work.";
        public static string connect_Subheader_text1
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_Subheader_text1_de;


                    case EventLanguage.English:
                        return connect_Subheader_text1_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends with a colon. Texts 3, 4 and 5 below name the items this heading introduces.
        /// </summary>
        private static string connect_Subheader_text2_de = "Folgende Daten werden übernommen:";
        private static string connect_Subheader_text2_eng = "The following data will be transfered:";
        public static string connect_Subheader_text2
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_Subheader_text2_de;


                    case EventLanguage.English:
                        return connect_Subheader_text2_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string connect_Subheader_text3_de = "Weblink zu Ihrem Xing Profil.";
        private static string connect_Subheader_text3_eng = "Weblink to your Xing profil.";
        public static string connect_Subheader_text3
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_Subheader_text3_de;


                    case EventLanguage.English:
                        return connect_Subheader_text3_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string connect_Subheader_text4_de = "Weblink zur Ihrem Profilfoto.";
        private static string connect_Subheader_text4_eng = "Weblink to your profile image.";
        public static string connect_Subheader_text4
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_Subheader_text4_de;


                    case EventLanguage.English:
                        return connect_Subheader_text4_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string connect_Subheader_text5_de = "Vor-& Nachname";
        private static string connect_Subheader_text5_eng = "First- & last name";
        public static string connect_Subheader_text5
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return connect_Subheader_text5_de;


                    case EventLanguage.English:
                        return connect_Subheader_text5_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        //User details page strings

        private static string user_profile_company_placeholder_text_de = "Unternehmen";
        private static string user_profile_company_placeholder_text_eng = "Company";
        public static string user_profile_company_placeholder_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_company_placeholder_text_de;


                    case EventLanguage.English:
                        return user_profile_company_placeholder_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string user_profile_description_placeholder_text_de = "Beschreibung";
        private static string user_profile_description_placeholder_text_eng = "Description";
        public static string user_profile_description_placeholder_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_description_placeholder_text_de;


                    case EventLanguage.English:
                        return user_profile_description_placeholder_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German says "Ausloggen", while logging in uses "Anmelden", so German log-in and
        /// log-out come from different verb families.
        /// </summary>
        private static string user_profile_logout_button_text_de = "Ausloggen";
        private static string user_profile_logout_button_text_eng = "Logout";
        public static string user_profile_logout_button_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return user_profile_logout_button_text_de;


                    case EventLanguage.English:
                        return user_profile_logout_button_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both the German and the English title end with a period.
        /// </summary>
        private static string wrong_hardware_iPad_alert_title_de = "Ungültiges Gerät.";
        private static string wrong_hardware_iPad_alert_title_eng = "Invalid device.";
        public static string wrong_hardware_iPad_alert_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_hardware_iPad_alert_title_de;


                    case EventLanguage.English:
                        return wrong_hardware_iPad_alert_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string wrong_hardware_iPad_alert_message_de = "Die aktuelle Version von fenlaRix ist nur für das iPhone freigegeben.";
        private static string wrong_hardware_iPad_alert_message_eng = "The current version of fenlaRix is released only for the iPhone.";
        public static string wrong_hardware_iPad_alert_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return wrong_hardware_iPad_alert_message_de;


                    case EventLanguage.English:
                        return wrong_hardware_iPad_alert_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Must be declared above initial_download_information_de. Static field initializers run in
        /// textual order, so moving this pair below would give the copies null.
        /// </summary>
        private static string event_download_loading_hint_de = "Erstmaliges laden der Konferenzdaten kann je nach Verbindung bis zu 2 Minuten dauern.";
        private static string event_download_loading_hint_eng = "First time loading of conference data can last up to 2 minutes depending on your internet connection.";
        /// <summary>
        /// Copies the string reference at type initialization. The two properties return the same
        /// text, but reassigning one field later would not update the other.
        /// </summary>
        private static string initial_download_information_de = event_download_loading_hint_de;
        private static string initial_download_information_eng = event_download_loading_hint_eng;
        public static string initial_download_information
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return initial_download_information_de;


                    case EventLanguage.English:
                        return initial_download_information_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German caption names the conference data, while the English caption is only the
        /// verb.
        /// </summary>
        private static string initial_download_download_button_de = "Konferenzdaten herunterladen";
        private static string initial_download_download_button_eng = "Download";
        public static string initial_download_download_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return initial_download_download_button_de;


                    case EventLanguage.English:
                        return initial_download_download_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string initial_download_next_button_de = "Weiter";
        private static string initial_download_next_button_eng = "Next";
        public static string initial_download_next_button
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return initial_download_next_button_de;


                    case EventLanguage.English:
                        return initial_download_next_button_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Null in both languages; only the message text below carries content.
        /// </summary>
        private static string is_already_downloading_event_alert_title_de = null;
        private static string is_already_downloading_event_alert_title_eng = null;
        public static string is_already_downloading_event_alert_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return is_already_downloading_event_alert_title_de;


                    case EventLanguage.English:
                        return is_already_downloading_event_alert_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends in ": " so the name of the event being downloaded can be appended.
        /// </summary>
        private static string is_already_downloading_event_alert_message_de = "Es wird bereits ein Event heruntergeladen. Name des Events: ";
        /// <summary>
        /// Worked example: for an event named "Summit", the English result is "Only one event can
        /// be downloaded at a time. Name of the downloading event: Summit".
        /// </summary>
        private static string is_already_downloading_event_alert_message_eng = "Only one event can be downloaded at a time. Name of the downloading event: ";
        public static string is_already_downloading_event_alert_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return is_already_downloading_event_alert_message_de;


                    case EventLanguage.English:
                        return is_already_downloading_event_alert_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The same text in both languages; it ends in a space so a date can follow.
        /// </summary>
        private static string event_download_start_date_prefix_de = "Start: ";
        private static string event_download_start_date_prefix_eng = "Start: ";
        public static string event_download_start_date_prefix
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_download_start_date_prefix_de;


                    case EventLanguage.English:
                        return event_download_start_date_prefix_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Unlike the start prefix, the two languages differ here: "Ende: " and "End: ".
        /// </summary>
        private static string event_download_end_date_prefix_de = "Ende: ";
        private static string event_download_end_date_prefix_eng = "End: ";
        public static string event_download_end_date_prefix
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_download_end_date_prefix_de;


                    case EventLanguage.English:
                        return event_download_end_date_prefix_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Reads the same fields that initial_download_information was copied from, so both
        /// properties show the same hint.
        /// </summary>
        public static string event_download_loading_hint
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_download_loading_hint_de;


                    case EventLanguage.English:
                        return event_download_loading_hint_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The title has no final period, while the message below is a full sentence that ends with
        /// one.
        /// </summary>
        private static string event_list_empty_state_message_title_de = "Keine öffentlichen Events verfügbar";
        private static string event_list_empty_state_message_title_eng = "No public events available";
        public static string event_list_empty_state_message_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_list_empty_state_message_title_de;


                    case EventLanguage.English:
                        return event_list_empty_state_message_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Points the user to logging in, after the title above says no public events are
        /// available.
        /// </summary>
        private static string event_list_empty_state_message_de = "Bitte loggen Sie sich ein, um Zugang zu registrierten Events zu erhalten.";
        private static string event_list_empty_state_message_eng = "Please log in to access the events you are registered for.";
        public static string event_list_empty_state_message
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return event_list_empty_state_message_de;


                    case EventLanguage.English:
                        return event_list_empty_state_message_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages keep the same proper name after "Über" or "About".
        /// </summary>
        private static string eventlist_menu_button_about_de = "Über DorbeNor Deutschland";
        private static string eventlist_menu_button_about_eng = "About DorbeNor Deutschland";
        public static string eventlist_menu_button_about
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_about_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_about_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string eventlist_menu_button_profile_de = "Profil";
        private static string eventlist_menu_button_profile_eng = "Profile";
        public static string eventlist_menu_button_profile
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_profile_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_profile_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string eventlist_menu_button_help_de = "Hilfe";
        private static string eventlist_menu_button_help_eng = "Help";
        public static string eventlist_menu_button_help
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_help_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_help_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Same German word as eventlist_menu_button_impressum, but this pair has a translated
        /// English text; the other keeps the German word in both languages.
        /// </summary>
        private static string eventlist_menu_button_legal_notice_de = "Impressum";
        private static string eventlist_menu_button_legal_notice_eng = "Legal notice";
        public static string eventlist_menu_button_legal_notice
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_legal_notice_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_legal_notice_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold the same word.
        /// </summary>
        private static string eventlist_menu_button_feedback_de = "Feedback";
        private static string eventlist_menu_button_feedback_eng = "Feedback";
        public static string eventlist_menu_button_feedback
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_feedback_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_feedback_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The English value deliberately stays the German term, so this button reads the same in
        /// both languages.
        /// </summary>
        private static string eventlist_menu_button_impressum_de = "Impressum";
        private static string eventlist_menu_button_impressum_eng = "Impressum";
        public static string eventlist_menu_button_impressum
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_impressum_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_impressum_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German "Datenschutz" appears in English as "Privacy Policy", although the field name
        /// says data_security.
        /// </summary>
        private static string eventlist_menu_button_data_security_de = "Datenschutz";
        private static string eventlist_menu_button_data_security_eng = "Privacy Policy";
        public static string eventlist_menu_button_data_security
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return eventlist_menu_button_data_security_de;


                    case EventLanguage.English:
                        return eventlist_menu_button_data_security_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// twitter_not_available below uses the same sentence frame in both languages.
        /// </summary>
        private static string live_no_url_de = "Für diese Veranstaltung wurde noch kein Live-Inhalt angegeben.";
        private static string live_no_url_eng = "There is no live content available for this event yet.";
        public static string live_no_url
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return live_no_url_de;


                    case EventLanguage.English:
                        return live_no_url_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string twitter_not_available_de = "Für diese Veranstaltung wurde noch kein Twitterchannel angegeben.";
        private static string twitter_not_available_eng = "There is no twitter channel available for this event yet.";
        public static string twitter_not_available
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {

                    case EventLanguage.German:
                        return twitter_not_available_de;


                    case EventLanguage.English:
                        return twitter_not_available_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Both languages hold the same word, as with connect_title.
        /// </summary>
        private static string chat_title_de = "Chat";
        private static string chat_title_eng = "Chat";
        public static string chat_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_title_de;


                    case EventLanguage.English:
                        return chat_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string chat_contacts_title_de = "Kontakte";
        private static string chat_contacts_title_eng = "Contacts";
        public static string chat_contacts_title
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_contacts_title_de;


                    case EventLanguage.English:
                        return chat_contacts_title_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The English placeholder is all lower-case, while the German starts with a capital
        /// letter.
        /// </summary>
        private static string chat_message_input_placeholder_de = "Nachricht schreiben";
        private static string chat_message_input_placeholder_eng = "type message";
        public static string chat_message_input_placeholder
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_message_input_placeholder_de;


                    case EventLanguage.English:
                        return chat_message_input_placeholder_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string chat_send_button_caption_de = "Senden";
        private static string chat_send_button_caption_eng = "Send";
        public static string chat_send_button_caption
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_send_button_caption_de;


                    case EventLanguage.English:
                        return chat_send_button_caption_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        private static string chat_connect_dialog_start_chat_de = "Chat starten";
        private static string chat_connect_dialog_start_chat_eng = "Start Chat";
        public static string chat_connect_dialog_start_chat
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return chat_connect_dialog_start_chat_de;


                    case EventLanguage.English:
                        return chat_connect_dialog_start_chat_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The English "revert" is lower-case, while the German "Rückgängig" is capitalised.
        /// </summary>
        private static string news_button_caption_revert_de = "Rückgängig";
        private static string news_button_caption_revert_eng = "revert";
        public static string news_button_caption_revert
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return news_button_caption_revert_de;


                    case EventLanguage.English:
                        return news_button_caption_revert_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Ends in a space so the removed item's name can be appended, e.g. "successfully removed "
        /// + title.
        /// </summary>
        private static string news_successfully_removed_de = "Element erfolgreich entfernt: ";
        /// <summary>
        /// The German adds "Element" and a colon before the space. The English has neither.
        /// </summary>
        private static string news_successfully_removed_eng = "successfully removed ";
        public static string news_successfully_removed
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return news_successfully_removed_de;


                    case EventLanguage.English:
                        return news_successfully_removed_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German uses "Kennwort" here but "Passwort" in login_lost_password and the
        /// wrong-login texts.
        /// </summary>
        private static string login_password_text_de = "Kennwort";
        private static string login_password_text_eng = "Password";
        public static string login_password_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return login_password_text_de;


                    case EventLanguage.English:
                        return login_password_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Same texts as introLastStep_LoginButton, kept as a separate pair.
        /// </summary>
        private static string login_loginbutton_text_de = "Anmelden";
        private static string login_loginbutton_text_eng = "Sign In";
        public static string login_loginbutton_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return login_loginbutton_text_de;


                    case EventLanguage.English:
                        return login_loginbutton_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// The German imperative "Wähle" uses the informal form of address, while most German texts
        /// here address the reader formally with "Sie".
        /// </summary>
        private static string live_videoupload_action_text_de = "Wähle eine Aktion";
        private static string live_videoupload_action_text_eng = "Choose an action";
        public static string live_videoupload_action_text
        {
            get
            {
                switch (AppThemeProperties.CurrentConference.Language)
                {
                    case EventLanguage.German:
                        return live_videoupload_action_text_de;


                    case EventLanguage.English:
                        return live_videoupload_action_text_eng;

                    default:
                        throw new NotImplementedException();
                }
            }
        }
    }
}
