/*
 * Sends authenticated REST calls to the backend through RestSharp.Portable. A static current app
 * user supplies the HTTP Basic credentials. That user starts as a copy of DefaultAppUser, and its
 * setter follows AuthenticationMode. Get builds its base address from AppThemeProperties; Post and
 * PostWithFile use config.PORTAL_URL, which config copies from the same BackendURL. Get converts
 * transport and status failures into app exceptions, while the Post variants return the response
 * status name.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Portable;
using RestSharp.Portable.Authenticators;

using fenlarix.shared;
using fenlarix.shared.CustomExceptions;
using fenlarix.shared.Entities;
using fenlarix.shared.Interfaces;


namespace fenlarix.shared.ServiceLayer
{
    public static class GenericService
    {
        /// <summary>
        /// A new object copying only Email and Password, so assigning it a value never touches
        /// DefaultAppUser itself.
        /// </summary>
        static AppUserView currentAppUser = new AppUserView
        {
            Email = AppThemeProperties.CurrentConference.DefaultAppUser.Email,
            Password = AppThemeProperties.CurrentConference.DefaultAppUser.Password
        };

        public static AppUserView CurrentAppUser
        {
            get { return currentAppUser; }

            // Null always restores the default credentials. A non-null value is stored only when
            // AuthenticationMode is true.
            set
            {
                if (AppThemeProperties.CurrentConference.AuthenticationMode == true)
                {
                    if (value == null)
                    {
                        currentAppUser = new AppUserView
                        {
                            Email = AppThemeProperties.CurrentConference.DefaultAppUser.Email,
                            Password = AppThemeProperties.CurrentConference.DefaultAppUser.Password
                        };
                    }
                    else
                    {
                        currentAppUser = value;
                    }
                }
                else
                {
                    // With AuthenticationMode false, a non-null value falls through here and the
                    // current user stays unchanged.
                    if (value == null)
                    {
                        currentAppUser = new AppUserView
                        {
                            Email = AppThemeProperties.CurrentConference.DefaultAppUser.Email,
                            Password = AppThemeProperties.CurrentConference.DefaultAppUser.Password
                        };
                    }
                }
            }
        }

        /// <summary>
        /// Passed to GetPasswordDecrypted for any user whose Email differs from the default one.
        /// </summary>
        public static ICryptography Cryptography { get; set; }


        public static async Task<T> Get<T>(string API, string eventID = "", string id = null, string parameter_name = "id")
        {
            string password;
            // The default user's password is used as configured; any other user's stored password
            // is decrypted first.
            if(CurrentAppUser.Email == fenlarix.shared.AppThemeProperties.CurrentConference.DefaultAppUser.Email)
            {
                password = fenlarix.shared.AppThemeProperties.CurrentConference.DefaultAppUser.Password;
            }
            else
            {
                password = CurrentAppUser.GetPasswordDecrypted(Cryptography);
            }

            // Address example: BackendURL plus "/api/" plus eventID, with API then resolved
            // against it as the resource path.
            var client = new RestClient(AppThemeProperties.CurrentConference.BackendURL + AppThemeProperties.CurrentConference.API_URL + eventID);
            
            client.Authenticator = new HttpBasicAuthenticator(CurrentAppUser.Email, password);
            try
            {
                var request = new RestRequest(API, System.Net.Http.HttpMethod.Get);
                if (!string.IsNullOrEmpty(id))
                    request.AddParameter(parameter_name, id);

                var restResponse = await client.Execute<T>(request);
                // Data is the response body deserialized into T.
                return restResponse.Data;
            }
            catch (System.Net.WebException webE)
            {
                throw new NoInternetConnectionException("No Internet Connection", webE.InnerException);
            }
            catch(Exception exception)
            {
                // Checked in order: "401" in the message, then a wrapped WebException, then "405".
                // A message containing "401" therefore maps to credentials even when a
                // WebException is wrapped inside.
                if (exception.Message.Contains("401"))
                {
                    throw new InvalidCredentialException("Unauthorized access");
                }
                else if(exception.InnerException is System.Net.WebException)
                {
                    throw new NoInternetConnectionException("No Internet Connection", exception.InnerException ?? exception);
                }
                else if(exception.Message.Contains("405"))
                {
                    throw new System.Net.ProtocolViolationException("Method not allowed");
                }
                else
                {
                    throw exception;
                }
                
            }
        }


        public static async Task<string> Post(string API, object obj, string obj_name = "input", string eventID = "", string id = null, string parameter_name = "id")
        {
            string password;
            if (CurrentAppUser.Email == fenlarix.shared.AppThemeProperties.CurrentConference.DefaultAppUser.Email)
            {
                password = fenlarix.shared.AppThemeProperties.CurrentConference.DefaultAppUser.Password;
            }
            else
            {
                password = CurrentAppUser.GetPasswordDecrypted(Cryptography);
            }

			var client = new RestClient(config.PORTAL_URL + "/api/" + eventID);
			client.Authenticator = new HttpBasicAuthenticator(CurrentAppUser.Email, password);
			try
			{
				var request = new RestRequest(API, System.Net.Http.HttpMethod.Post);
				if (!string.IsNullOrEmpty(id))
					request.AddParameter(parameter_name, id);                
                // The object goes into the request body under obj_name, while id, if given, is
                // added as a separate parameter.
                request.AddParameter(obj_name, obj, ParameterType.RequestBody);
                var restResponse = await client.Execute(request);
                // Returns the HttpStatusCode name, for example "OK" for 200; callers compare
                // against that text.
                return restResponse.StatusCode.ToString();
           
            }
			catch (Exception ex) { throw ex; }
        }


        public static async Task<string> PostWithFile(string API, object obj, System.IO.MemoryStream fileStream, string fileName, string objParameterName = "input", string fileParameterName = "pictureFile", string eventID = "", string id = null, string parameter_name = "id")
        {
            string password;
            if (CurrentAppUser.Email == AppThemeProperties.CurrentConference.DefaultAppUser.Email)
            {
                password = AppThemeProperties.CurrentConference.DefaultAppUser.Password;
            }
            else
            {
                password = CurrentAppUser.GetPasswordDecrypted(Cryptography);
            }

            var client = new RestClient(config.PORTAL_URL + "/api/" + eventID);
            client.Authenticator = new HttpBasicAuthenticator(CurrentAppUser.Email, password);
            try
            {
                var request = new RestRequest(API, System.Net.Http.HttpMethod.Post);
                if (!string.IsNullOrEmpty(id))
                    request.AddParameter(parameter_name, id);

                request.AddParameter(objParameterName, obj, ParameterType.RequestBody);

                // The stream is attached as a file part named fileParameterName, next to the body
                // object.
                request.AddFile(fileParameterName, fileStream, fileName);

                var restResponse = await client.Execute(request);
                return restResponse.StatusCode.ToString();

            }
            catch (Exception ex) { throw ex; }
        }
    }
}
