/*
 * Creates, uploads, lists, downloads and deletes task attachments, talking to a files API and to a
 * separate storage service. An upload takes two phases: CreateAttachmentAsync registers the file
 * and returns a FileResponse whose Write section holds either a direct address or an upload ID.
 * UploadAttachmentAsync then sends the bytes to storage, in one PUT for files of 10MB or less and
 * part by part above that, and finally PUTs state 2 back to the files API to confirm. Files API
 * calls go through the injected IHttpClient and are checked by ValidateWunderResponse. Storage
 * calls use a freshly built HttpClient with cancellation and progress handlers and are checked by
 * ValidateStorageResponse.
 */
namespace Galrevio.Wunderlist.Data.WunderAPI
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Handlers;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Collections;
    using System.Threading.Tasks;
    using Galrevio.Wunderlist.Data.WunderAPI.Dto;
    using System.IO;
    using System.Linq;
    using Task = System.Threading.Tasks.Task;

	public class FileClient : IFileClient
    {
        /// <summary>
        /// Used for every files API call, including the per-part signature requests and the
        /// confirmations; storage transfers never go through it.
        /// </summary>
        private readonly IHttpClient _http;

        public FileClient(IHttpClient httpClient)
        {
            this._http = httpClient;
        }

        /// <summary>
        /// Base prefix of every files API URI, so it must be set before any call; with a null value
        /// each URI would start with "/".
        /// </summary>
        public string Server { get; set; }

        /// <summary>
        /// Registers an attachment on a task by POSTing its metadata to
        /// "{Server}/tasks/{taskId}/files" and returns the parsed FileResponse that
        /// UploadAttachmentAsync later needs.
        /// </summary>
        public async Task<FileResponse> CreateAttachmentAsync(string taskId, string localId,
            string name, long fileSize, string mimeType, CancellationToken cancellationToken)
        {
            string uri = String.Format("{0}/{1}/{2}/{3}", this.Server, "tasks", taskId, "files");

            Dictionary<string, object> payload = new Dictionary<string, object>()
            {
                { "content_type", mimeType },
                { "file_name", name },
                { "file_size", fileSize },
                { "local_identifier", localId },
            };

            // The "chunked" flag is decided from the announced fileSize, while the upload later
            // decides from the stream's length; both pick the same path only when fileSize equals
            // that length.
            if (UseMultipart(fileSize))
            {
                payload.Add("chunked", true);
            }

            HttpContent content = JsonConvert<Dictionary<string, object>>.Create(payload);

            HttpResponseMessage response = await _http.PostAsync(uri, content, cancellationToken);

            ValidateWunderResponse(response);

            return JsonConvert<FileResponse>.Create(response);
        }

        /// <summary>
        /// Chooses single or multipart upload by the stream's length, using the IDs and addresses
        /// from the FileResponse; file.ResourceId is passed on as the task id of the confirm URI.
        /// </summary>
        public async Task UploadAttachmentAsync(FileResponse file, Stream source, IProgress<ProgressInfo> progress, CancellationToken cancellationToken)
        {
            if (UseMultipart(source.Length))
            {
                await UploadMultiAsync(source, file.ResourceId, file.Id, file.Write.UploadId, progress, cancellationToken);
            }
            else
            {
                await UploadAsync(file.Meta.Type, source, file.ResourceId, file.Id, file.Write.Address, progress, cancellationToken);
            }
        }

        /// <summary>
        /// Lists the attachments of one task from "{Server}/tasks/{taskId}/files"; any non-success
        /// status throws through ValidateWunderResponse.
        /// </summary>
        public async Task<FileResponse[]> GetAttachmentsAsync(string taskId)
        {
            string uri = String.Format("{0}/{1}/{2}/{3}", Server, "tasks", taskId, "files");

            HttpResponseMessage response = await _http.GetAsync(uri);

            ValidateWunderResponse(response);

            return JsonConvert<FileResponse>.CreateArray(response);
        }

        /// <summary>
        /// Lists all attachments from "{Server}/files" together with the change id sent in the
        /// response headers.
        /// </summary>
        public async Task<AttachmentsResponse> GetAttachmentsAsync()
        {
            String uri = String.Format("{0}/{1}", Server, "files");

            HttpResponseMessage response = await _http.GetAsync(uri);

            ValidateWunderResponse(response);

            // HttpHeaders.GetValues throws InvalidOperationException when the header is absent, so
            // a response without X-6W-Last-Change-ID fails here rather than yielding a null id.
            string lastChangeId = response.Headers.GetValues("X-6W-Last-Change-ID").FirstOrDefault();

            var files = JsonConvert<FileResponse>.CreateArray(response);

            var result = new AttachmentsResponse()
            {
                LastChangeId = lastChangeId,
                FileResponses = files
            };

            return result;
        }

        /// <summary>
        /// Returns null instead of throwing when the file does not exist (404); every other status
        /// is validated and the body parsed.
        /// </summary>
        public async Task<FileResponse> GetAttachmentAsync(string fileId)
        {
            string uri = String.Format("{0}/{1}/{2}", Server, "files", fileId);

            HttpResponseMessage response = await _http.GetAsync(uri);

            if (response.StatusCode == System.Net.HttpStatusCode.NotFound)
            {
                return null;
            }
            else
            {
                ValidateWunderResponse(response);
                return JsonConvert<FileResponse>.Create(response);
            }
        }


        /// <summary>
        /// Fetches change sets, optionally only those after a given id.
        /// </summary>
        public async Task<ChangesetResponse[]> GetChangesetsAsync(string lastId)
        {
            // create uri from request
            string uri = String.Format("{0}/{1}", Server, "change_sets");
            // A null or empty lastId leaves the query off; lastId "42" gives
            // "{Server}/change_sets?last_id=42".
            if (!String.IsNullOrEmpty(lastId)) uri = uri + "?" + "last_id" + "=" + lastId;
            
            // send request
            HttpResponseMessage response = await _http.GetAsync(uri, HttpCompletionOption.ResponseContentRead, CancellationToken.None);
            
            // check response
            FileClient.ValidateWunderResponse(response);

            // parse response json
            return JsonConvert<ChangesetResponse>.CreateArray(response);
        }


        /// <summary>
        /// A 404 is treated as already removed, so deleting a missing file completes without an
        /// exception.
        /// </summary>
        public async Task RemoveAttachmentAsync(string fileId)
        {
            string uri = String.Format("{0}/{1}/{2}", Server, "files", fileId);

            HttpResponseMessage response = await _http.DeleteAsync(uri);

            if (response.StatusCode != System.Net.HttpStatusCode.NotFound)
            {
                ValidateWunderResponse(response);
            }
        }

        /// <summary>
        /// Downloads from a storage address into destination, reporting progress when a reporter is
        /// given.
        /// </summary>
        public async Task DownloadAttachmentAsync(string address, Stream destination, IProgress<ProgressInfo> progress, CancellationToken cancelToken)
        {
            EventHandler<HttpProgressEventArgs> downloadHandler = null;

            if (progress != null)
            {
                downloadHandler = (sender, args) =>
                {
                    progress.Report(new ProgressInfo() { ContentLength = args.TotalBytes, Current = args.BytesTransferred });
                };
            }

            // Requests pass from the ProgressMessageHandler to the CancellationMessageHandler and
            // then to the HttpClientHandler, so progress and cancellation both apply to this
            // download.
            HttpMessageHandler handler = new HttpClientHandler();

            CancellationMessageHandler cancelHandler = new CancellationMessageHandler(handler)
            {
                CancellationToken = cancelToken
            };

            ProgressMessageHandler downloadTrackingHandler = new ProgressMessageHandler(cancelHandler);

            if (progress != null)
            {
                downloadTrackingHandler.HttpReceiveProgress += downloadHandler;
            }

            HttpClient client = new HttpClient(downloadTrackingHandler);

            await DownloadAsync(client, address, destination, cancelToken);

        }

        private static async Task DownloadAsync(HttpClient client, string address, Stream destination, CancellationToken cancelToken)
        {
            // A non-empty destination is treated as a partial earlier download: with 500 bytes
            // already written, the header becomes "bytes=500-" so only the rest is requested and
            // appended.
            if (destination.Length > 0)
            {
                client.DefaultRequestHeaders.Add("Range", String.Format("bytes={0}-", destination.Length));
            }

            HttpResponseMessage response;
            try
            {
                // ResponseHeadersRead returns once headers arrive, so the status is checked before
                // the body is streamed into destination.
                response = await client.GetAsync(address, HttpCompletionOption.ResponseHeadersRead, cancelToken);
            }
            catch (Exception ex)
            {
                // map some well known exceptions to our own custom exceptions!
                CustomHttpClient.WrapAndThrowKnownExceptions(ex);
                // Reached only if WrapAndThrowKnownExceptions returns; the original exception is
                // then rethrown with its stack intact.
                throw;
            }
            
            // Storage errors are checked before copying, so an error body is never written into
            // destination.
            ValidateStorageResponse(response);

            try
            {
                await response.Content.CopyToAsync(destination);
            }
            catch (HttpRequestException)
            {
                // a request error while copying may be caused by a cancellation of the user;
                // in that case the cancellation of the token is reported instead
                cancelToken.ThrowIfCancellationRequested();
                // Runs only when the token was not cancelled; the request error itself is then
                // rethrown.
                throw;
            }
        }

        /// <summary>
        /// Single-request upload: PUTs the whole stream to the address from the files API, then
        /// confirms with state 2.
        /// </summary>
        private async Task UploadAsync(string mimeType, Stream source, string taskId, string fileId, string address, IProgress<ProgressInfo> progress, CancellationToken cancellationToken)
        {
            EventHandler<HttpProgressEventArgs> uploadHandler = null;

            HttpMessageHandler storageHandler = new HttpClientHandler();

            CancellationMessageHandler cancelHandler = new CancellationMessageHandler(storageHandler)
            {
                CancellationToken = cancellationToken
            };

            ProgressMessageHandler uploadTrackingHandler = new ProgressMessageHandler(cancelHandler);

            if (progress != null)
            {
                // Reports the handler's own byte counts, since the whole file goes in one request.
                uploadHandler = (sender, args) =>
                {
                    progress.Report(new ProgressInfo() { ContentLength = args.TotalBytes, Current = args.BytesTransferred });
                };

                uploadTrackingHandler.HttpSendProgress += uploadHandler;
            }

            // The client and the StreamContent are disposed after the PUT, before the confirmation
            // is sent through _http.
            using (HttpClient storageClient = new HttpClient(uploadTrackingHandler))
            using (HttpContent content = new StreamContent(source))
            {
                // mime type
                content.Headers.ContentType = new MediaTypeHeaderValue(mimeType);

                // upload
                HttpResponseMessage response;
                try
                {
                    response = await storageClient.PutAsync(address, content, cancellationToken);
                }
                catch (Exception ex)
                {
                    // map some well known exceptions to our own custom exceptions!
                    CustomHttpClient.WrapAndThrowKnownExceptions(ex);
                    throw;
                }
                ValidateStorageResponse(response);
            }

            // confirm
            var confirmUri = String.Format("{0}/{1}/{2}/{3}/{4}", Server, "tasks", taskId, "files", fileId);
            // Runs only after storage accepted the PUT, because a storage failure throws before
            // this point.
            ConfirmUpload(confirmUri);
        }

        /// <summary>
        /// Multipart upload: for each part it fetches a signature from the files API, PUTs the part
        /// to the signed storage address, collects the returned ETag, and confirms with all ETags
        /// at the end.
        /// </summary>
        private async Task UploadMultiAsync(Stream source, string taskId, string fileId, string uploadId, IProgress<ProgressInfo> progress, CancellationToken cancellationToken)
        {
            EventHandler<HttpProgressEventArgs> uploadHandler = null;

            // Without an upload ID neither the part URIs nor the confirmation can be built, so
            // this fails before any request is sent.
            if (String.IsNullOrEmpty(uploadId))
            {
                throw new ArgumentNullException("uploadId", "The upload ID was not provided from the files API!");
            }

            HttpMessageHandler storageHandler = new HttpClientHandler();

            CancellationMessageHandler cancelHandler = new CancellationMessageHandler(storageHandler)
            {
                CancellationToken = cancellationToken
            };

            ProgressMessageHandler uploadTrackingHandler = new ProgressMessageHandler(cancelHandler);

            // Bytes from parts storage has already accepted; the progress lambda reads it so that
            // reports cover the whole file rather than the current part.
            long offset = 0;

            //Send the upload progress event to our event handler
            //If not send, the progress won't work for the upper layers
            if (progress != null)
            {
                uploadHandler = (sender, args) =>
                {
                    // Example: if earlier parts totalled 5,000,000 bytes and 1,000 bytes of the
                    // current part are sent, Current is 5,001,000 against ContentLength of
                    // source.Length.
                    progress.Report(new ProgressInfo() { ContentLength = source.Length, Current = (offset + args.BytesTransferred) });
                };
                uploadTrackingHandler.HttpSendProgress += uploadHandler;
            }

            MultipartContentFactory multipartContentFactory = new MultipartContentFactory(source);

            List<String> etags = new List<String>();

            using (HttpClient storageClient = new HttpClient(uploadTrackingHandler))
            {
                MultipartContent content;
                // The loop ends when the factory yields no part or an empty one; parts are sent
                // strictly in order, one at a time.
                while ((content = multipartContentFactory.CreateNextPart()) != null && content.Length > 0)
                {
                    // Part numbers come from content.Number, and the signature for each part is
                    // requested separately from the files API.
                    string requestUri = string.Format("{0}/files/{1}/parts/{2}?upload_id={3}", Server, fileId, content.Number, uploadId);

                    // request the signature from the files API, signed in
                    HttpResponseMessage signatureResponse;
                    try
                    {
                        signatureResponse = await _http.GetAsync(requestUri, HttpCompletionOption.ResponseContentRead, cancellationToken);
                    }
                    catch (Exception ex)
                    {
                        // map some well known exceptions to our own custom exceptions!
                        CustomHttpClient.WrapAndThrowKnownExceptions(ex);
                        throw;
                    }
                    ValidateWunderResponse(signatureResponse);
                    SignatureResponse signature = JsonConvert<SignatureResponse>.Create(signatureResponse);

                    // set the headers
                    SetAwsHeader(storageClient.DefaultRequestHeaders, signature);

                    // send the chunk
                    long numberOfByte = content.Length;
                    HttpResponseMessage responseMessage;
                    try
                    {
                        responseMessage = await storageClient.PutAsync(signature.Address, content, cancellationToken);
                    }
                    catch (Exception ex)
                    {
                        // map some well known exceptions to our own custom exceptions!
                        CustomHttpClient.WrapAndThrowKnownExceptions(ex);
                        throw;
                    }
                    ValidateStorageResponse(responseMessage);
                    // Offset grows only after storage accepts the part, so a failed part never
                    // counts toward reported progress.
                    offset += numberOfByte;

                    // update the list of etags with the one storage gave the part
                    etags.Add(responseMessage.Headers.ETag.ToString());
                }

                // confirm
                string confirmUri = String.Format("{0}/{1}/{2}/{3}/{4}", Server, "tasks", taskId, "files", fileId);
                // Sends state 2 with the upload ID and every collected ETag; an upload with no
                // parts still confirms, with an empty ETag list.
                ConfirmUpload(confirmUri, uploadId, etags);
            }
        }

        /// <summary>
        /// Applies one part's signature to the shared client's default headers.
        /// </summary>
        private static void SetAwsHeader(HttpRequestHeaders headers, SignatureResponse signature)
        {
            headers.Authorization = CreateAuthorizationHeader(signature.Authorization);
            // The old date is removed first because Add would otherwise attach a second x-amz-date
            // value to the next part request; Authorization is simply overwritten.
            if (headers.Contains("x-amz-date"))
            {
                headers.Remove("x-amz-date");
            }
            headers.Add("x-amz-date", signature.Date);
        }

        /// <summary>
        /// Splits a raw header such as "Scheme credentials" on spaces into scheme and parameter;
        /// only the first two tokens are used, and a value without a space throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static AuthenticationHeaderValue CreateAuthorizationHeader(string raw)
        {
            var data = raw.Split(' ');
            return new AuthenticationHeaderValue(data[0], data[1]);
        }

        /// <summary>
        /// Multipart confirmation; the ETags travel in the JSON body next to the upload ID.
        /// </summary>
        private void ConfirmUpload(string address, string uploadId, IEnumerable<string> etags)
        {
            var content = new Dictionary<string, object>
            {
                 { "state", 2 },
                 { "upload_id", uploadId },
                 { "etags", etags }
            };
            HttpContent confirmContent = JsonConvert<Dictionary<string, object>>.Create(content);
            // Synchronous Put through _http; the calling async method blocks here until the files
            // API answers.
            HttpResponseMessage confirmResponse = this._http.Put(address, confirmContent);
            ValidateWunderResponse(confirmResponse);
        }

        /// <summary>
        /// Single-upload confirmation, which carries only the state.
        /// </summary>
        private void ConfirmUpload(string address)
        {
            var content = new Dictionary<string, object>
            {
                 { "state", 2 }
            };
            HttpContent confirmContent = JsonConvert<Dictionary<string, object>>.Create(content);
            HttpResponseMessage confirmResponse = this._http.Put(address, confirmContent);
            ValidateWunderResponse(confirmResponse);
        }

        private static void ValidateWunderResponse(HttpResponseMessage response)
        {
            // ClientExtensions.EnsureValidResponse runs first, and any status it lets through that
            // is still non-success becomes a FileApiErrorException.
            ClientExtensions.EnsureValidResponse(response);

            if (!response.IsSuccessStatusCode)
            {
                throw new FileApiErrorException(response);
            }
        }

        private static void ValidateStorageResponse(HttpResponseMessage response)
        {
            // Storage failures keep only the status code and reason phrase, not the response
            // itself.
            if (!response.IsSuccessStatusCode)
            {
                throw new StorageApiErrorException(response.StatusCode, response.ReasonPhrase);
            }
        }

        private static bool UseMultipart(long contentLength)
        {
            // The threshold is 10 * 1024 * 1024 = 10,485,760 bytes: a file of exactly that size
            // takes the single PUT, and one more byte switches to multipart.
            return contentLength > 10 * 1024 * 1024; // if greater than 10MB then send it as multi-part
        }
    }
}
