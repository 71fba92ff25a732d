/*
 * Downloads one event's content into local SQLite storage and reports progress from 0 to 1.
 * GetDataAsync does a full download when the event has never been downloaded, and applies backend
 * updates otherwise. In both cases it calls the per-content managers built in the constructor in a
 * fixed order. The static fields publish the running event, its progress reporter and the last
 * reported value, so every instance shares them. ResetCurrentEventDownload clears them when a run
 * finishes, fails inside its try blocks or finds no internet connection.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using fenlarix.shared.BusinessLayer;
using fenlarix.shared.DataAccessLayer;
using fenlarix.shared.Entities;
using SQLite.Net.Async;

namespace fenlarix.shared
{
    public class InitialDownloadManager
    {
        private readonly AppLocationManager _appLocationManager;
        private readonly InformationManager _informationManager;
        private readonly ParticipantManager _participantManager;
        private readonly SponsorManager _sponsorManager;
        private readonly EvaluateManager _evaluateManager;
        private readonly ExhibitorManager _exhibitorManager;
        private readonly UpdateManager _updateManager;
        private LocationManager  _locationManager;
        private SpeakerManager _speakerManager;
        private TrackManager _trackManager;
        private DocumentManager _documentManager;
        private SessionManager _sessionManager;
        private EventManager _eventManager;
        private NewsManager _newsManager;
        /// <summary>
        /// These are static, so other code can find the download in progress through the static
        /// getters. A second run started at the same time would overwrite them.
        /// </summary>
        private static EventView _downloadingEvent = null;
        private static IProgress<float> _downloadingProgressReporter = null;
        /// <summary>
        /// This is set only through Report, so values that other managers send to the reporter
        /// directly are not recorded here.
        /// </summary>
        private static float lastProgress = 0;
    
        /// <summary>
        /// Every manager shares the one connection passed in.
        /// </summary>
        public InitialDownloadManager(SQLiteAsyncConnection conn)
        {
            _eventManager = new EventManager(conn);
            _appLocationManager = new AppLocationManager(conn);
            _informationManager = new InformationManager(conn);
            _participantManager = new ParticipantManager(conn);
            _sponsorManager = new SponsorManager(conn);
            _evaluateManager = new EvaluateManager(conn);
            _exhibitorManager = new ExhibitorManager(conn);
            _updateManager = new UpdateManager(conn);
            _locationManager  = new LocationManager(conn);
            _speakerManager = new SpeakerManager(conn);
            _trackManager = new TrackManager(conn);
            _documentManager = new DocumentManager(conn);
            _sessionManager = new SessionManager(conn);
            _eventManager = new EventManager(conn);
            _newsManager = new NewsManager(conn);
        }

        public static EventView GetCurrentlyDownloadingEvent() { return _downloadingEvent; }
        public static IProgress<float> GetCurrentDownloadProgressReporter() { return _downloadingProgressReporter; }

        public static float GetLastProgress()
        {
            return lastProgress;
        }

        /// <summary>
        /// receiver gets true when the event is missing from the refreshed event list, and false
        /// after a completed run. updatedEventCallback gets the server's EventView on the full
        /// path, or the passed-in one on the update path.
        /// </summary>
        public async Task GetDataAsync(Func<bool, bool> receiver, Action<EventView> updatedEventCallback, EventView eventView,
            RessourceManager manager, IProgress<float> progressReporter, NetworkService Service)
        {
            // These are published before the internet check, so a caller that looks up the current
            // download sees this event for the whole run.
            _downloadingProgressReporter = progressReporter;
            _downloadingEvent = eventView;
            if (Service.CheckInternet())
            {
                // A null LastDownloadTime sends the run down the full download path; otherwise
                // only backend updates are fetched and applied.
                if (eventView.LastDownloadTime == null)
                {
                    try
                    {
                        var resultEvents = await _eventManager.GetUpdatedEventList(manager);
                        // Replaces the caller's object with the matching object from the refreshed
                        // list; later steps and updatedEventCallback receive this one.
                        eventView = resultEvents.Find(ev => ev.id == eventView.id);
                        //It seems, that this event is not linked with the current profile
                        if(eventView == null)
                        {
                            ResetCurrentEventDownload();
                            receiver(true);
                            return;
                        }
                        // currentProgress and nextStep set the band that a manager's fractional
                        // callback value t is mapped into; for t from 0 to 1 the reported value
                        // stays inside that band.
                        float currentProgress = 0;
                        float nextStep = 0;
                        Report(progressReporter, 0.01f);
                        await _eventManager.UpdateBackgroundImage(eventView, manager);
                        Report(progressReporter, 0.02f);
                        currentProgress = 0.02f;
                        // For example, this band runs from 0.02 to 0.09, so t = 0.5 reports 0.02 +
                        // 0.5 * 0.07 = 0.055.
                        nextStep = 0.09f - currentProgress;
                        await _appLocationManager.GetAppLocationList(manager, eventView, true, t =>
                        {
                            Report(progressReporter, currentProgress + t * nextStep);
                        });
                        Report(progressReporter, 0.09f);
                        await _evaluateManager.GetEvaluateList(eventView, true);
                        Report(progressReporter, 0.11f);
                        await _locationManager.GetLocationListFromOnline(eventView);
                        Report(progressReporter, 0.14f);
                        currentProgress = 0.14f;
                        // The lambdas capture the variables, not their values, so a callback fired
                        // after the next reassignment would map into the later band.
                        nextStep = (0.195f - currentProgress);
                        await _exhibitorManager.GetExhibitorListForInitialDownload(manager, eventView, true, t =>
                        {
                            Report(progressReporter, currentProgress + t * nextStep);
                        });
                        Report(progressReporter, 0.195f);
                        currentProgress = 0.195f;
                        // Participants get the widest band, 0.195 to 0.495, so t = 0.5 reports
                        // 0.195 + 0.5 * 0.3 = 0.345.
                        nextStep = (0.495f - currentProgress);
                        await _participantManager.GetParticipantList(manager, eventView, true, t =>
                        {
                            Report(progressReporter, currentProgress + t * nextStep);
                        });
                        Report(progressReporter, 0.495f);
                        await _informationManager.GetSingleInformation(eventView, true);
                        Report(progressReporter, 0.5f);
                        currentProgress = 0.5f;
                        nextStep = (0.625f - currentProgress);
                        await _speakerManager.GetSpeakerList(eventView, manager, true, t =>
                           {
                               Report(progressReporter, currentProgress + t * nextStep);
                           });
                        Report(progressReporter, 0.625f);
                        currentProgress = 0.625f;
                        nextStep = (0.675f - currentProgress);
                        await _sponsorManager.GetSponsorList(manager, eventView, true, t =>
                        {
                            Report(progressReporter, currentProgress + t * nextStep);
                        });
                        Report(progressReporter, 0.675f);
                        // The tracks, sessions and documents steps report no fractional progress,
                        // only the fixed mark after each.
                        await _trackManager.GetTracksListForInitialDownload(eventView);
                        Report(progressReporter, 0.7f);
                        await _sessionManager.GetSessionListForInitialDownload(eventView);
                        Report(progressReporter, 0.8f);
                        await _documentManager.GetDocumentListForInitialDownload(eventView);
                        Report(progressReporter, 0.9f);
                        try
                        {
                            currentProgress = 0.9f;
                            nextStep = (0.99f - currentProgress);
                            await _newsManager.GetNewsListForInitialDownload(manager, eventView, t =>
                            {
                                Report(progressReporter, currentProgress + t * nextStep);
                            });
                            Report(progressReporter, 0.99f);
                        }
                        catch (HttpRequestException httpex)
                        {
                            // An HTTP error whose message contains 404 is ignored, so the run
                            // still reaches FinishedDownload without news, and progress stays at
                            // 0.9 until the final 1. Other HTTP errors go on to the outer catch.
                            if (!httpex.Message.Contains("404"))
                            {
                                throw httpex;
                            }
                        }
                        await _eventManager.FinishedDownload(eventView);
                    }
                    catch (Exception e)
                    {
                        // Clears the shared state before rethrowing, so
                        // GetCurrentlyDownloadingEvent no longer returns a failed run.
                        ResetCurrentEventDownload();
                        throw e;
                    }
                }
                else
                {
                    try
                    {
                        // Pending backend changes are applied only when some arrived: silent ones
                        // first, then image ones. Image updates get the progress reporter
                        // directly, bypassing Report.
                        int numbOfUpdates = await _updateManager.DownloadUpdatesFromBackend(eventView);
                        if (numbOfUpdates > 0)
                        {
                            await _updateManager.ApplySilentUpdates(eventView);
                            //if there we are dealing with images, pass the progress reporter
                            if (await _updateManager.NumberOfPendingImageUpdates(eventView) > 0)
                                await _updateManager.ApplyImageUpdates(eventView, progressReporter, s => { }, manager);
                        }
                    }
                    catch (Exception e)
                    {
                        ResetCurrentEventDownload();
                        throw e;
                    }
                }
            }
            else
            {
                // Reports 0 and clears the shared state before throwing
                // NoInternetConnectionException.
                Report(progressReporter, 0);
                ResetCurrentEventDownload();
                throw new CustomExceptions.NoInternetConnectionException("No Internet Connection");
            }
            // Reached on both the full and update paths once every step has succeeded.
            Report(progressReporter, 1f);

            ResetCurrentEventDownload();
            // Exceptions from either callback are swallowed, so a failing callback cannot turn a
            // completed download into an error. receiver is skipped if updatedEventCallback
            // throws.
            try
            {
                updatedEventCallback(eventView);
                receiver(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the static fields to their idle values: no event, no reporter and progress 0.
        /// </summary>
        private static void ResetCurrentEventDownload()
        {
            _downloadingEvent = null;
            _downloadingProgressReporter = null;
            lastProgress = 0;
        }

        /// <summary>
        /// Forwards the value to the reporter and records it for GetLastProgress; the result is
        /// always true.
        /// </summary>
        bool Report(IProgress<float> progressReporter, float value)
        {
            progressReporter.Report(value);
            lastProgress = value;
            return true;
        }
    }
}
