/*
 * Merges file attachment data from the server into the workspace, either from raw value
 * dictionaries or from typed FileResponse objects. Each path looks up the attachment by remote id,
 * with the typed path also using the local id. If found, the attachment is updated in place;
 * otherwise a new Dirty attachment is filled and inserted at index 0. Typed responses also move a
 * Dirty attachment to Clean once the server reports the upload done.
 */
using System.Collections.Generic;
using System.Linq;
using Galrevio.Wunderlist.Business.Contracts;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
    public class FileResponseHandler
    {
        private readonly Workspace _workspace;

        public FileResponseHandler(IWorkspaceProvider workspace)
        {
            _workspace = workspace.Workspace;
        }

        public void HandleResponse(string id, Dictionary<string, object> values)
        {
            var file = _workspace.FileByRemoteID(id);

            if (file == null)
            {
                var newFile = new FileAttachment(FileAttachmentState.Dirty);
                ApplyValues(newFile, values);
                _workspace.InsertFile(0, newFile);
            }
            else
            {
                ApplyValues(file, values);
            }
        }

        /// <summary>
        /// Applies the plain values first. Previews are added only when a previews entry exists and
        /// holds a JSON array; any other type is skipped. Each array element is turned into a
        /// dictionary for the Preview constructor.
        /// </summary>
        private static void ApplyValues(FileAttachment file, Dictionary<string, object> values)
        {
            file.ApplyValues(values);

            if (!values.ContainsKey("previews"))
            {
                return;
            }

            var previews = values["previews"] as Newtonsoft.Json.Linq.JArray;

            if (previews == null)
            {
                return;
            }

            foreach (var preview in previews.Select(JsonHelper.CreateDictionary))
            {
                file.AddPreview(new Preview(preview));
            }
        }

        public void HandleResponses(IEnumerable<FileResponse> responses)
        {
            foreach (var response in responses)
            {
                HandleResponse(response);
            }
        }

        public void HandleResponse(FileResponse response)
        {
            var file = _workspace.FileByRemoteID(response.Id, response.LocalId);

            if (file == null)
            {
                var newFile = new FileAttachment(FileAttachmentState.Dirty);
                UpdateEntity(newFile, response);
                _workspace.InsertFile(0, newFile);
            }
            else
            {
                UpdateEntity(file, response);
            }
        }

        public void UpdateEntity(FileAttachment file, FileResponse response)
        {
            file.TaskId = response.ResourceId;
            file.RemoteID = response.Id;
            file.Name = response.Meta.Name;
            file.UploadedAt = response.CreatedAt;
            file.UploadedById = response.CreatedById;
            file.ReadAddress = response.Read.Address;
            // Expires arrives as Unix seconds and is converted before being stored.
            file.ReadAddressExpiresAt = UnixTime.FromSeconds(response.Read.Expires);

            if (response.Previews != null)
            {
                foreach (var preview in response.Previews)
                {
                    file.AddPreview(new Preview(preview.Read.Address, preview.Size, preview.Read.Expires));
                }
            }

            // Only Dirty attachments change state here. A new attachment built from this response
            // starts Dirty, so it becomes Clean at once if the server already reports it uploaded.
            if (file.State == FileAttachmentState.Dirty && IsUploaded(response))
            {
                file.SetState(FileAttachmentState.Clean);
            }
        }

        private bool IsUploaded(FileResponse response)
        {
            // The server state counts as uploaded when it equals the RemoteOnly value of the local
            // enum.
            return response.State == (int)FileAttachmentState.RemoteOnly;
        }
    }
}
