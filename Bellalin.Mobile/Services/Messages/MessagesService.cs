/*
 * Reads and updates the customer's messages through the shared HTTP client. It asks for raw JSON
 * and turns it into models with ServiceModelReader. An error in the HTTP answer is passed on
 * unchanged, and only a successful answer is read.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Repositories.Models;
using Bellalin.Mobile.Services.Customer;
using Bellalin.Mobile.Services.Http;
using Newtonsoft.Json.Linq;

namespace Bellalin.Mobile.Services.Messages
{
    public class MessagesService : BaseHttpService, IMessagesService
    {
        public MessagesService(IHttpServiceClient http) : base(http)
        {
        }

        public async Task<ServiceResult<IList<Message>>> GetMessages()
        {
            var answer = await Http.GetAsync<JToken>("api/messages").ConfigureAwait(false);
            if (answer.Error != null)
            {
                return new ServiceResult<IList<Message>>(answer.Error);
            }

            // A null read becomes an empty list, so on success ResultData is never null.
            return new ServiceResult<IList<Message>>(ServiceModelReader.Read<List<Message>>(answer.ResultData) ?? new List<Message>());
        }

        public async Task<ServiceResult<Message>> MarkAsRead(string messageId)
        {
            // The id is escaped so that a '/' in it stays inside one route segment. A null
            // messageId makes Uri.EscapeDataString throw before any request is sent, and the post
            // has no body.
            var answer = await Http.PostAsync<JToken>("api/messages/" + Uri.EscapeDataString(messageId) + "/read", null).ConfigureAwait(false);
            return answer.Error != null
                ? new ServiceResult<Message>(answer.Error)
                : new ServiceResult<Message>(ServiceModelReader.Read<Message>(answer.ResultData));
        }
    }
}
