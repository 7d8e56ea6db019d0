/*
 * Checks two data-layer pieces without a server: the localized strings the code reads, and how a
 * batch response is turned into an Update by matching each result to the batch operation at the
 * same position.
 */
using System;
using System.Collections.Generic;
using Galrevio.Wunderlist.Business.Entities;
using Galrevio.Wunderlist.Common.Localization;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;
using Galrevio.Wunderlist.Data.WunderAPI.Dto.Batch;
using Newtonsoft.Json;
using Xunit;

namespace Galrevio.Wunderlist.Tests
{
    public class DataTests
    {
        [Fact]
        public void TranslationsResolveTheKeysTheCodeReads()
        {
            Assert.Equal("Inbox", Translations.smart_list_inbox);
            // The plural heading is a format string; 3 fills its placeholder.
            Assert.Equal("3 completed items", string.Format(Translations.label_X_completed_tasks_heading_plural, 3));
            Assert.Equal("Open Preferences", Shortcuts.Command.OpenPreferences.GetDisplayString());
        }

        [Fact]
        public void UpdateCreatorMapsResultsOntoSectionsInOrder()
        {
            var batch = new SinceBatch();
            var results = new List<object>();
            // One fake result per operation, in the batch's order; the timestamp header carries
            // the operation's own name, so each LastFetched field shows which result it was read
            // from.
            foreach (var op in batch.Operations)
            {
                var type = op.GetOperationType();
                object body = type == OperationType.GetUser ? new { id = "u1", name = "Ann" }
                    : type == OperationType.GetSettings ? (object)new { new_task_location = "bottom" }
                    : type == OperationType.GetLists ? new object[] { new { id = "l1", title = "Work" } }
                    : new object[0];
                results.Add(new { status = 200, body, headers = new Dictionary<string, string> { { "X-6W-Timestamp", type + "-fp" } } });
            }
            // Round-tripping through JSON yields a BatchResponse parsed as it would be from a
            // server reply.
            var response = JsonConvert.DeserializeObject<BatchResponse>(JsonConvert.SerializeObject(new { results }));

            Update update = response.CreateUpdate(batch);

            Assert.Equal("Work", update.Lists[0].Title);
            Assert.Equal("GetLists-fp", update.LastFetched.Lists);
            Assert.Equal("GetEvents-fp", update.LastFetched.Events);
            Assert.Equal("Ann", update.User.Item.Name);

            // With no results for the batch's operations, CreateUpdate throws instead of mapping.
            response.Results = new BatchResponseItem[0];
            Assert.Throws<ArgumentException>(() => response.CreateUpdate(batch));
        }
    }
}
