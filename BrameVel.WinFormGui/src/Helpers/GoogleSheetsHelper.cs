/*
 * Signs the user in to Google through a token store on disk and uses the resulting credential to
 * build Drive and Sheets clients. Callers typically check or obtain consent with the parameterless
 * GetCredentials, resolve a spreadsheet id with GetSpreadsheetId, and then use the Sheets client
 * to locate the first tab and the next free row. GetSpreadsheetId keeps every spreadsheet inside a
 * "BrameVelStudio" folder at the top of the user's drive and creates that folder when it is
 * absent. All methods block on the network, and failures from Drive or Sheets calls propagate to
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Http;
using Google.Apis.Sheets.v4;
using Google.Apis.Sheets.v4.Data;
using Google.Apis.Util.Store;
using BrameVel.WinFormGui.ObjectModel;

namespace BrameVel.WinFormGui.Helpers
{
    public class GoogleSheetsHelper
    {
        /// <summary>
        /// Passed as ApplicationName to every service this class builds.
        /// </summary>
        private static readonly string applicationName = "VSEO";
        /// <summary>
        /// Relative token-store folder shared by the authorization call and the scope check, which
        /// deletes it so that stale tokens force a fresh consent.
        /// </summary>
        private static readonly string tokenAppStore = Path.Combine("ExampleVendor", "BrameVel", "AuthTokens2");

        /// <summary>
        /// Builds a Drive client whose credential asks for full drive access plus per-file access.
        /// </summary>
        public static DriveService GetDriveService()
        {

            string[] Scopes = new string[] { DriveService.Scope.Drive, DriveService.Scope.DriveFile };
            var credentials = GetCredentials(Scopes);

            var service = new DriveService(new Google.Apis.Services.BaseClientService.Initializer()
            {
                HttpClientInitializer = (IConfigurableHttpClientInitializer)credentials,
                ApplicationName = applicationName,
            });

            return service;
        }


        /// <summary>
        /// Builds a Sheets client with the spreadsheet scope and the same "user" token store as the
        /// Drive client.
        /// </summary>
        public static SheetsService GetSheetsService()
        {
            string[] Scopes = new string[] { SheetsService.Scope.Spreadsheets };
            var credentials = GetCredentials(Scopes);

            var service = new SheetsService(new Google.Apis.Services.BaseClientService.Initializer()
            {
                HttpClientInitializer = (IConfigurableHttpClientInitializer)credentials,
                ApplicationName = applicationName,
            });

            return service;
        }



        /// <summary>
        /// Tries to get userCreds.
        /// Will return null if not found or the tokens don't have the right scopes
        /// </summary>
        /// <returns></returns>
        public static UserCredential GetCredentials()
        {
            // The union of the scopes both services request; a stored token must hold all of them.
            string[] Scopes = new string[] { DriveService.Scope.Drive, DriveService.Scope.DriveFile, SheetsService.Scope.Spreadsheets };
            var userCreds = GetCredentials(Scopes);

            if (userCreds == null)
                return null;

            foreach (var s in Scopes)
            {
                // Token.Scope is a space-separated list; for example, a token granted only drive
                // access fails the check on its first missing scope.
                var scopes = userCreds.Token.Scope.Split(' ');
                if (!scopes.Contains(s))
                {// Scope issue
                    // Deleting the whole store discards the token, so the next authorization
                    // prompts the user again with the full scope list.
                    FileDataStore fds = new FileDataStore(tokenAppStore, false);
                    Directory.Delete(fds.FolderPath, true);

                    return null;
                }
            }

            return userCreds;

        }



        /// <summary>
        /// Returns null on any failure, including cancelled consent or missing client keys, because
        /// every exception is caught.
        /// </summary>
        private static UserCredential GetCredentials(string[] scopes)
        {
            UserCredential credential = null;

            try
            {
                string clientId = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetAccessID();
                string clientSecret = TheApp.Instance.AppState.ApiKeys.GCPCredentials.Credentials.GetSecretKey();

                var clientSecrets = new ClientSecrets
                {
                    ClientId = clientId,
                    ClientSecret = clientSecret
                };


                // Blocks on the async broker, which reuses a token saved under the "user" key or
                // starts interactive consent.
                credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                        clientSecrets,
                        scopes,
                        "user",
                        CancellationToken.None,
                        new FileDataStore(tokenAppStore, false)  //Stores userCreds in %User%\AppData\Roaming\ ...
                ).Result;

            }
            catch (Exception)
            {

            }

            return credential;
        }


        /// <summary>
        /// Returns the numeric tab id of the first tab, which is different from the spreadsheet id
        /// passed in.
        /// </summary>
        public static int GetFirstSheetId(SheetsService service, string spreadSheetId)
        {
            Spreadsheet metadata = service.Spreadsheets.Get(spreadSheetId).Execute();

            Sheet firstSheet = metadata.Sheets.FirstOrDefault();

            Int32 candidateId = firstSheet.Properties.SheetId.Value;

            return candidateId;
        }


        /// <summary>
        /// Despite its name, SheetId is the spreadsheet id; only column A of the first tab is read.
        /// </summary>
        public static int GetNextRow(SheetsService service, string SheetId)
        {
            // Define request parameters.
            string spreadsheetId = SheetId;
            string range = "A:A";
            SpreadsheetsResource.ValuesResource.GetRequest request = service.Spreadsheets.Values.Get(spreadsheetId, range);

            // To list data in a spreadsheet.
            ValueRange response = request.Execute();
            IList<IList<Object>> values = response.Values;
            // An empty column returns no Values, so writing starts at row 1.
            if (values == null)
                return 1;

            // Counts the rows the API returns for column A; for example, three returned rows give
            // 4.
            return values.Count() + 1;
        }


        /// <summary>
        /// When create is true, no search is made and a new spreadsheet is always created, even if
        /// one with the same name exists.
        /// </summary>
        public static string GetSpreadsheetId(string filename, bool create)
        {
            var service = GetDriveService();

            // Get Vseo folder
            var rootFolderId = GetRootFolderID(service);
            var folderName = "BrameVelStudio";
            var query = "mimeType='application/vnd.google-apps.folder' and trashed = false and name = '" + folderName + "'";
            Google.Apis.Drive.v3.Data.File vseoFolder = SearchFile(service, query, rootFolderId);
            if (vseoFolder == null)
                vseoFolder = CreateFolder(service, folderName, "root");


            // Backslashes are escaped before quotes so the added escape characters are not
            // doubled; for example, Bob's becomes Bob\'s inside the query.
            var escapedName = (filename ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
            query = "mimeType='application/vnd.google-apps.spreadsheet' and trashed = false and name = '" + escapedName + "'";
            Google.Apis.Drive.v3.Data.File currentFile = null;
            if (!create)
                currentFile = SearchFile(service, query, vseoFolder.Id);
            if (currentFile == null)
                currentFile = CreateSheet(service, filename, vseoFolder.Id);

            return currentFile.Id;
        }


        private static string GetRootFolderID(DriveService service)
        {
            var getRootRequest = service.Files.Get("root");
            var rootFolder = getRootRequest.Execute();
            return rootFolder.Id;
        }

        private static Google.Apis.Drive.v3.Data.File CreateFolder(DriveService service, string folderName, string parent)
        {

            var googleFile = new Google.Apis.Drive.v3.Data.File { Name = folderName, MimeType = "application/vnd.google-apps.folder", Parents = new List<string> { parent } };
            var request = service.Files.Create(googleFile);
            request.Fields = "id";

            var file = request.Execute();
            Console.WriteLine("Folder ID: " + file.Id);

            return file;
        }



        /// <summary>
        /// Returns the first match whose first parent equals parent, or null; only the first page
        /// of results is examined.
        /// </summary>
        private static Google.Apis.Drive.v3.Data.File SearchFile(DriveService service, String query, string parent)
        {

            try
            {
                String pageToken = null;
                var listRequest = service.Files.List();
                listRequest.Q = query;
                // Parents must be requested explicitly, otherwise the parent comparison has
                // nothing to read.
                listRequest.Fields = "nextPageToken, files(id, name,parents,mimeType)";
                listRequest.PageToken = pageToken;

                var files = listRequest.Execute();
                if (files.Files.Count > 0)
                {
                    foreach (Google.Apis.Drive.v3.Data.File file in files.Files)
                    {
                        if (file.Parents?.FirstOrDefault() != parent)
                            continue;
                        return file;
                    }
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return null;
        }


        private static Google.Apis.Drive.v3.Data.File CreateSheet(DriveService service, string filename, string parent)
        {
            var googleFile = new Google.Apis.Drive.v3.Data.File { Name = filename, MimeType = "application/vnd.google-apps.spreadsheet" };
            var request = service.Files.Create(googleFile);
            request.SupportsTeamDrives = true;

            googleFile.Parents = new List<string> { parent };

            // Only the id is requested, so the returned File carries just Id, which is all
            // GetSpreadsheetId uses.
            request.Fields = "id";

            return request.Execute();
        }



    }
}
