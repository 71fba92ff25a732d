/*
 * Filters lists of view objects by a search string using case-insensitive substring matching,
 * then, if keepOriginalOrder is true, rebuilds the result in source order through
 * GetSublistInOrderFromSuperlist. Full-text, name and chat-channel variants split the search on
 * spaces and require every word to be found. Sponsor, location, media, exhibitor, session,
 * document, event and news variants match the whole trimmed string as one phrase. Methods share no
 * state. Most return the input list unchanged for an empty search, but the session and event
 * variants return an empty list instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenlarix.shared.Entities;
using fenlarix.shared.Interfaces;
using fenlarix.shared.BusinessLayer.FatEntities;



namespace fenlarix.shared
{
    public static class PerformSearchManager
    {
        /// <summary>
        /// Each space-separated word must appear in FirstName, LastName, Title, Company or
        /// Description, though different words may hit different fields. For example, "ann smi"
        /// matches Anna Smith through first and last name, but not Anna Jones, because "smi" is
        /// found nowhere.
        /// </summary>
        public static List<PersonView> GetFilteredListFullText(string searchString, List<PersonView> listOfPersonView, bool keepOriginalOrder = true)
        {
            // A whitespace-only search passes this check and trims to "". Split then yields one
            // empty token, which Contains finds in any non-empty field, so every item with at
            // least one filled field matches.
            if (string.IsNullOrEmpty(searchString) || listOfPersonView == null)
            {
                return listOfPersonView ?? new List<PersonView>();
            }

            searchString = searchString.Trim().ToLower();
            // Splitting on single spaces turns double spaces into empty tokens. Those tokens
            // exclude only items whose five fields are all empty, so "a  b" behaves like "a b" for
            // other items.
            string[] subStrings = searchString.Split(' ');

            List<PersonView> newList = listOfPersonView.Where(x =>
            {
                // All over the tokens needs each token to match some field, while the inner OR
                // lets any one field satisfy a given token.
                bool match = subStrings.All(s =>
                {

                    return ((string.IsNullOrEmpty(x.FirstName) == false && x.FirstName.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.LastName) == false && x.LastName.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.Title) == false && x.Title.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.Company) == false && x.Company.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.Description) == false && x.Description.ToLower().Contains(s) == true));
                });

                return match;
            }).ToList();

            if (keepOriginalOrder == true)
            {
                newList = GetSublistInOrderFromSuperlist(listOfPersonView, newList);
            }

            return newList;
        }

        /// <summary>
        /// Uses the same five-field, every-word rule as the PersonView overload, applied to
        /// UserView.
        /// </summary>
        public static List<UserView> GetFilteredListFullText(string searchString, List<UserView> listOfUserView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfUserView == null)
            {
                return listOfUserView ?? new List<UserView>();
            }

            searchString = searchString.Trim().ToLower();
            string[] subStrings = searchString.Split(' ');

            List<UserView> newList = listOfUserView.Where(x =>
            {
                bool match = subStrings.All(s =>
                {

                    return ((string.IsNullOrEmpty(x.FirstName) == false && x.FirstName.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.LastName) == false && x.LastName.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.Title) == false && x.Title.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.Company) == false && x.Company.ToLower().Contains(s) == true) ||
                        (string.IsNullOrEmpty(x.Description) == false && x.Description.ToLower().Contains(s) == true));
                });

                return match;
            }).ToList();

            if (keepOriginalOrder == true)
            {
                newList = GetSublistInOrderFromSuperlist(listOfUserView, newList);
            }

            return newList;
        }

        /// <summary>
        /// Matches words against FirstName and LastName only. The x?. checks make null entries fail
        /// the match instead of throwing. For example, "jo do" keeps John Doe.
        /// </summary>
        public static List<IUser> GetFilteredList(string searchString, List<IUser> listOfPersonView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfPersonView == null)
            {
                return listOfPersonView ?? new List<IUser>();
            }

            searchString = searchString.Trim().ToLower();
            string[] subStrings = searchString.Split(' ');

            List<IUser> newList = listOfPersonView.Where(x =>
            {
                bool match = subStrings.All(s =>
                {
                    return ((x?.FirstName != null && x.FirstName.ToLower().Contains(s) == true) ||
                        (x?.LastName != null && x.LastName.ToLower().Contains(s) == true));
                });

                return match;
            }).ToList();

            if (keepOriginalOrder == true)
            {
                newList = GetSublistInOrderFromSuperlist(listOfPersonView, newList);
            }

            return newList;
        }

        /// <summary>
        /// Uses the same name-only, every-word rule as the IUser overload, for PersonView.
        /// </summary>
        public static List<PersonView> GetFilteredList(string searchString, List<PersonView> listOfPersonView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfPersonView == null) 
            {
                return listOfPersonView ?? new List<PersonView>();
            }

            searchString = searchString.Trim().ToLower();
            string[] subStrings = searchString.Split(' ');

            List<PersonView> newList = listOfPersonView.Where(x =>
            {
                bool match = subStrings.All(s =>
                {
                    return ((x?.FirstName != null && x.FirstName.ToLower().Contains(s) == true) ||
                        (x?.LastName != null && x.LastName.ToLower().Contains(s) == true));
                });

                return match;
            }).ToList();

            if(keepOriginalOrder == true)
            {
                newList = GetSublistInOrderFromSuperlist(listOfPersonView, newList);
            }

            return newList;
        }

        /// <summary>
        /// Uses the same name-only, every-word rule for UserView.
        /// </summary>
        public static List<UserView> GetFilteredList(string searchString, List<UserView> listOfUserView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfUserView == null)
            {
                // Unlike the sibling overloads, a null list comes back as null rather than as an
                // empty list.
                return listOfUserView;
            }

            searchString = searchString.Trim().ToLower();
            string[] subStrings = searchString.Split(' ');

            List<UserView> newList = listOfUserView.Where(x =>
            {
                bool match = subStrings.All(s =>
                {
                    return ((x?.FirstName != null && x.FirstName.ToLower().Contains(s) == true) ||
                        (x?.LastName != null && x.LastName.ToLower().Contains(s) == true));
                });

                return match;
            }).ToList();

            if (keepOriginalOrder == true)
            {
                newList = GetSublistInOrderFromSuperlist(listOfUserView, newList);
            }

            return newList;
        }

        /// <summary>
        /// The whole trimmed search is one phrase and is not split. "acme corp" matches only names
        /// containing that exact text, spaces included.
        /// </summary>
        public static List<SponsorView> GetFilteredList(string searchString, List<SponsorView> listOfSponsorView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfSponsorView == null)
            {
                return listOfSponsorView ?? new List<SponsorView>();
            }
            searchString = searchString.Trim().ToLower();
            // Distinct drops repeated entries by the element type's equality. When
            // keepOriginalOrder is true, the pass below walks the original list and adds every
            // occurrence, so duplicates from the input reappear.
            var sponsorList = listOfSponsorView.Where(x => x != null && x.Name != null && x.Name.ToLower().Contains(searchString.ToLower())).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                sponsorList = GetSublistInOrderFromSuperlist(listOfSponsorView, sponsorList);
            }
            return sponsorList;
        }

        /// <summary>
        /// Matches the trimmed phrase against Name and skips null entries or null names.
        /// </summary>
        public static List<AppLocationView> GetFilteredList(string searchString, List<AppLocationView> listOfAppLocationView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfAppLocationView == null)
            {
                return listOfAppLocationView ?? new List<AppLocationView>();
            }
            searchString = searchString.Trim();
            var locationList = listOfAppLocationView.Where(x => x?.Name != null && x.Name.ToLower().Contains(searchString.ToLower())).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                locationList = GetSublistInOrderFromSuperlist(listOfAppLocationView, locationList);
            }

            return locationList;
        }

        /// <summary>
        /// Matches the trimmed phrase against URL, ignoring case.
        /// </summary>
        public static List<MediaView> GetFilteredList(string searchString, List<MediaView> listOfMediaView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfMediaView == null)
            {
                return listOfMediaView ?? new List<MediaView>();
            }
            searchString = searchString.Trim();
            var mediaList = listOfMediaView.Where(x => x?.URL != null && x.URL.ToLower().Contains(searchString.ToLower())).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                mediaList = GetSublistInOrderFromSuperlist(listOfMediaView, mediaList);
            }


            return mediaList;
        }

        /// <summary>
        /// Matches the trimmed phrase against Name, ignoring case.
        /// </summary>
        public static List<ExhibitorView> GetFilteredList(string searchString, List<ExhibitorView> listOfExhibitorView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfExhibitorView == null)
            {
                return listOfExhibitorView ?? new List<ExhibitorView>();
            }
            searchString = searchString.Trim();
            var exhibitorList = listOfExhibitorView.Where(x => x?.Name != null && x.Name.ToLower().Contains(searchString.ToLower())).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                exhibitorList = GetSublistInOrderFromSuperlist(listOfExhibitorView, exhibitorList);
            }
            return exhibitorList;
        }

        /// <summary>
        /// Returns sessions whose title, or any speaker's first or last name, contains the phrase.
        /// An empty search or null agenda gives an empty list, not every session.
        /// </summary>
        public static List<SessionView> GetFilteredList(string searchString, Agenda agenda, bool keepOriginalOrder  = true)
        {

            if (string.IsNullOrEmpty(searchString) || agenda == null)
            {
                return new List<SessionView>();
            }

            searchString = searchString.Trim();

            // Session title
            var sessionTitleList = new List<SessionView>();
            // Speakers name
            var speakersNameList = new List<SessionView>();
            // All list conatenated
            var conatenatedSearchList = new List<SessionView>();

            sessionTitleList = agenda.Sessions.Where(x => x?.Title != null && x.Title.ToLower().Contains(searchString.ToLower())).Distinct().ToList();
            // A session is added once for each matching speaker, so two matching speakers add it
            // twice. The Distinct below collapses these.
            foreach (var session in agenda.Sessions)
            {
                if (session.Speakers != null && session.Speakers.Count != 0)
                {
                    foreach (var speaker in session.Speakers)
                    {
                        if ((speaker != null && speaker.FirstName != null && speaker.FirstName.ToLower().Contains(searchString.ToLower()))
                            || (speaker != null && speaker.LastName != null && speaker.LastName.ToLower().Contains(searchString.ToLower())))
                        {
                            speakersNameList.Add(session);
                        }
                    }
                }


            }
            // Title hits come first, then speaker hits. Distinct keeps the first occurrence, so a
            // session matching both ways stays at its title position.
            conatenatedSearchList = sessionTitleList.Concat<SessionView>(speakersNameList).Distinct().ToList();

            if(keepOriginalOrder == true)
            {
                // Restores agenda order. With sessions A, B, C, where C matches by title and A by
                // speaker, the concatenation [C, A] becomes [A, C].
                conatenatedSearchList = GetSublistInOrderFromSuperlist(agenda.Sessions, conatenatedSearchList);
            }

            return conatenatedSearchList;
        }

        /// <summary>
        /// Returns documents whose Title or speaker FullName contains the phrase. A null or empty
        /// search returns the input list.
        /// </summary>
        public static List<DocumentView> GetFilteredList(string searchString, List<DocumentView> listOfDocumentView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfDocumentView == null)
            {
                return listOfDocumentView ?? new List<DocumentView>();
            }
            
            searchString = searchString.Trim();

            // Doc title
            var docTitleList = new List<DocumentView>();
            // Doc speakers name
            var docSpeakersNameList = new List<DocumentView>();
            // All list conatenated
            var conatenatedSearchList = new List<DocumentView>();

            docTitleList = listOfDocumentView.Where(x => x?.Title != null && x.Title.ToLower().Contains(searchString.ToLower())).ToList();
            docSpeakersNameList = listOfDocumentView.Where(x => x?.SpeakerObj != null && x.SpeakerObj.FullName.ToLower().Contains(searchString.ToLower())).ToList();

            // Neither source list is deduplicated on its own. This Distinct removes both repeats
            // and documents found by title and by speaker.
            conatenatedSearchList = docTitleList.Concat<DocumentView>(docSpeakersNameList).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                conatenatedSearchList = GetSublistInOrderFromSuperlist(listOfDocumentView, conatenatedSearchList);
            }

            return conatenatedSearchList;
        }


        /// <summary>
        /// An empty search, null list or empty list all yield a new empty list, unlike the sponsor
        /// and exhibitor overloads, which return the input.
        /// </summary>
        public static List<EventView> GetFilteredList(string searchString, List<EventView> listOfEventView, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || listOfEventView == null || listOfEventView.Count == 0)
            {
                return new List<EventView>();
            }
            searchString = searchString.Trim();
            var eventList = listOfEventView.Where(x => x?.Name != null && x.Name.ToLower().Contains(searchString.ToLower())).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                eventList = GetSublistInOrderFromSuperlist(listOfEventView, eventList);
            }

            return eventList;
        }

        /// <summary>
        /// An item matches when either Headline or Text contains the trimmed phrase, ignoring case.
        /// </summary>
        public static List<NewsView> GetFilteredList(string searchString, List<NewsView> newsList, bool keepOriginalOrder = true)
        {
            // A null search is treated as empty; an empty one matches every item with a non-null
            // headline or text.
            if (newsList == null || newsList.Count == 0)
            {
                return new List<NewsView>();
            }
            searchString = (searchString ?? string.Empty).Trim();
            var searchedList = newsList.Where(x =>
                                       (x?.Headline != null && x.Headline.ToLower().Contains(searchString.ToLower()))
                                     || (x?.Text != null && x.Text.ToLower().Contains(searchString.ToLower()))).Distinct().ToList();

            if (keepOriginalOrder == true)
            {
                searchedList = GetSublistInOrderFromSuperlist(newsList, searchedList);
            }

            return searchedList;
        }

        /// <summary>
        /// Every space-separated word must appear in the same ChatPartnerName. For example, "ma ko"
        /// keeps "Max Kowal", but a channel with a null partner name never matches.
        /// </summary>
        public static List<ChatChannelView> GetFilteredList(string searchString, List<ChatChannelView> channelList, bool keepOriginalOrder = true)
        {
            if (string.IsNullOrEmpty(searchString) || channelList == null)
            {
                return channelList ?? new List<ChatChannelView>();
            }

            searchString = searchString.Trim().ToLower();
            string[] subStrings = searchString.Split(' ');

            List<ChatChannelView> newList = channelList.Where(x =>
            {
                bool match = subStrings.All(s =>
                {
                    return (x?.ChatPartnerName != null && x.ChatPartnerName.ToLower().Contains(s) == true);
                });

                return match;
            }).ToList();

            if (keepOriginalOrder == true)
            {
                newList = GetSublistInOrderFromSuperlist(channelList, newList);
            }

            return newList;
        }

        /// <summary>
        /// Sorting into the list maintaining the order
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="superlist"></param>
        /// <param name="sublist"></param>
        /// <returns></returns>
        private static List<T> GetSublistInOrderFromSuperlist<T>(List<T> superlist, List<T> sublist)
        {
            // Capacity is sized to the number of matches, which is the expected output size.
            List<T> newList = new List<T>(sublist.Count);

            // Walking the superlist makes the output follow source order, whatever order the
            // sublist had. List.Contains is a linear scan, so 1000 source items against 500
            // matches costs up to 500,000 comparisons.
            for(int itemNumber = 0; itemNumber < superlist.Count; itemNumber++)
            {
                // Membership uses the element type's Equals. Every superlist occurrence equal to
                // some sublist item is added, so one match can produce several entries.
                if(sublist.Contains(superlist[itemNumber]))
                {
                    newList.Add(superlist[itemNumber]);
                }
            }

            return newList;
        }
    }
}
