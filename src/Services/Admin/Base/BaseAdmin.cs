/*
 * Generic admin client that turns paging, search, ordering and single-record requests for one
 * model type into checksummed POSTs against a base URL. Every request method builds a message with
 * the configured game id, a player id of "-1" and a fresh GUID request id, computes a checksum
 * over the finished message with the game key, and posts it to the base URL plus an action name:
 * get, getby, getone, create, update or delete. Each request has a twin taking a callback, which
 * awaits the task version and passes the result on; derived admin classes supply the URL and model
 * type through the constructor.
 */
using Renvetra.Gems.Messages.Base.Admin;
using Renvetra.Gems.Models.Base;
using Renvetra.Gems.Responses.Base;
using Renvetra.Gems.Responses.Base.Admin;
using Renvetra.Gems.Utils;
using System;
using System.Threading.Tasks;

namespace Renvetra.Gems.Services.Admin.Base
{
    /// <summary>
    /// T needs a parameterless constructor so GetOne and Delete can build a bare record carrying
    /// only the ID.
    /// </summary>
    public class BaseAdmin<T> where T : BaseModel, new()
    {
        /// <summary>
        /// Callback shapes for create, update and delete results, for list results and for
        /// single-record results, in that order.
        /// </summary>
        public delegate void OnAdminRequestCompleted(AdminBasicResponse result);
        public delegate void OnAdminGetRequestCompleted(AdminGetResponse<T> result);
        public delegate void OnAdminGetOneRequestCompleted(AdminResponse<T> result);

        /// <summary>
        /// Source of the game id and game key stamped on and used to sign every message.
        /// </summary>
        private readonly Configurations _config;
        /// <summary>
        /// Action names are appended by plain concatenation, so this must already end with whatever
        /// separator the action name needs.
        /// </summary>
        private readonly string _adminURL;

        /// <summary>
        /// One HTTP helper per instance, built from the same configuration, carries every request
        /// of this client.
        /// </summary>
        private readonly HttpRequest _httpRequest;

        /// <summary>
        /// URL is the admin base endpoint; config is kept and also handed to the HTTP helper.
        /// </summary>
        public BaseAdmin(string URL, Configurations config)
        {
            this._adminURL = URL;
            this._config = config;
            _httpRequest = new HttpRequest(_config);
        }

        /// <summary>
        /// When callback is null nothing is sent at all; otherwise the awaited result, whatever it
        /// holds, is handed to the callback. The other callback twins below follow the same rule.
        /// </summary>
        public virtual async Task Get(int offset, int limit, OnAdminGetRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await Get(offset, limit);
                callback(res);
            }
        }

        /// <summary>
        /// Plain paging with no search or order, e.g. Get(20, 10) posts to the base URL plus "get"
        /// with Offset 20 and Limit 10.
        /// </summary>
        public virtual async Task<AdminGetResponse<T>> Get(int offset, int limit)
        {
            // PlayerID "-1" marks the message as not tied to any player.
            AdminGetMessage msg = new AdminGetMessage
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Offset = offset,
                Limit = limit
            };

            // The checksum is taken over the fully built message, so any field added to msg has to
            // be set before this call.
            return await _httpRequest.PostRequest<AdminGetResponse<T>>(_adminURL + "get", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of the search request; skipped entirely when callback is null.
        /// </summary>
        public virtual async Task Get(int offset, int limit, string searchTerm, string searchField, OnAdminGetRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await Get(offset, limit, searchTerm, searchField);
                callback(res);
            }
        }

        /// <summary>
        /// Adds a search term and the field to search on; both are passed through as given, null
        /// included.
        /// </summary>
        public virtual async Task<AdminGetResponse<T>> Get(int offset, int limit, string searchTerm, string searchField)
        {
            AdminGetMessage msg = new AdminGetMessage
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Offset = offset,
                Limit = limit,
                Search = searchTerm,
                SearchByField = searchField,

            };

            return await _httpRequest.PostRequest<AdminGetResponse<T>>(_adminURL + "get", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of the search-and-order request.
        /// </summary>
        public virtual async Task Get(int offset, int limit, string searchTerm, string searchField, string OrderByField, bool IsOrderAscending, OnAdminGetRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await Get(offset, limit, searchTerm, searchField, OrderByField, IsOrderAscending);
                callback(res);
            }
        }

        /// <summary>
        /// Adds ordering: OrderByField names the field, and IsOrderAscending picks "asc" when true
        /// and "desc" when false, so false still sends an order.
        /// </summary>
        public virtual async Task<AdminGetResponse<T>> Get(int offset, int limit, string searchTerm, string searchField, string OrderByField, bool IsOrderAscending)
        {
            AdminGetMessage msg = new AdminGetMessage
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Offset = offset,
                Limit = limit,
                Search = searchTerm,
                SearchByField = searchField,
                OrderByField = OrderByField,
                OrderAs = IsOrderAscending ? "asc" : "desc"
            };

            // Posts to the same "get" action as the plainer overloads; only the extra fields
            // differ.
            return await _httpRequest.PostRequest<AdminGetResponse<T>>(_adminURL + "get", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of the filter-by-model request.
        /// </summary>
        public virtual async Task GetBy(int offset, int limit, T searchModel, OnAdminGetRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await GetBy(offset, limit, searchModel);
                callback(res);
            }
        }

        /// <summary>
        /// Filters by example: searchModel is sent as WhereFields and posted to "getby" instead of
        /// "get". This overload is not virtual, so a derived class can't replace it and the
        /// callback twin above always reaches this body.
        /// </summary>
        public async Task<AdminGetResponse<T>> GetBy(int offset, int limit, T searchModel)
        {
            AdminGetByMessage<T> msg = new AdminGetByMessage<T>
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Offset = offset,
                Limit = limit,
                WhereFields = searchModel
            };

            return await _httpRequest.PostRequest<AdminGetResponse<T>>(_adminURL + "getby", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));

        }

        /// <summary>
        /// Also not virtual; it awaits the virtual ordered GetBy below, so an override of that one
        /// does take effect here.
        /// </summary>
        public async Task GetBy(int offset, int limit, T searchModel, string OrderByField, bool IsOrderAscending, OnAdminGetRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await GetBy(offset, limit, searchModel, OrderByField, IsOrderAscending);
                callback(res);
            }
        }

        /// <summary>
        /// Same filter as the GetBy above, with ordering set the same way as in the ordered Get.
        /// </summary>
        public virtual async Task<AdminGetResponse<T>> GetBy(int offset, int limit, T searchModel, string OrderByField, bool IsOrderAscending)
        {
            AdminGetByMessage<T> msg = new AdminGetByMessage<T>
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Offset = offset,
                Limit = limit,
                OrderByField = OrderByField,
                OrderAs = IsOrderAscending ? "asc" : "desc",
                WhereFields = searchModel
            };

            return await _httpRequest.PostRequest<AdminGetResponse<T>>(_adminURL + "getby", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of GetOne.
        /// </summary>
        public virtual async Task GetOne(long id, OnAdminGetOneRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await GetOne(id);
                callback(res);
            }
        }

        /// <summary>
        /// Fetches one record by id: only ID is set on a new T, every other field keeps its
        /// default, and the request goes to "getone".
        /// </summary>
        public virtual async Task<AdminResponse<T>> GetOne(long id)
        {
            AdminMessage<T> msg = new AdminMessage<T>
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Data = new T { ID = id }
            };

            return await _httpRequest.PostRequest<AdminResponse<T>>(_adminURL + "getone", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of Create; the record is sent as given.
        /// </summary>
        public virtual async Task Create(T dataModel, OnAdminRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await Create(dataModel);
                callback(res);
            }
        }

        /// <summary>
        /// Sends the whole model as Data to "create"; the reply is an AdminBasicResponse with an Id
        /// and a Status, not the record itself.
        /// </summary>
        public virtual async Task<AdminBasicResponse> Create(T dataModel)
        {
            AdminMessage<T> msg = new AdminMessage<T>
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Data = dataModel
            };


            return await _httpRequest.PostRequest<AdminBasicResponse>(_adminURL + "create", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of Update.
        /// </summary>
        public virtual async Task Update(T dataModel, OnAdminRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await Update(dataModel);
                callback(res);
            }
        }

        /// <summary>
        /// Same message shape as Create but posted to "update"; whatever ID the caller set on
        /// dataModel travels inside Data unchanged.
        /// </summary>
        public virtual async Task<AdminBasicResponse> Update(T dataModel)
        {
            AdminMessage<T> msg = new AdminMessage<T>
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Data = dataModel
            };

            return await _httpRequest.PostRequest<AdminBasicResponse>(_adminURL + "update", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }

        /// <summary>
        /// Callback twin of Delete.
        /// </summary>
        public virtual async Task Delete(long id, OnAdminRequestCompleted callback)
        {
            if (callback != null)
            {
                var res = await Delete(id);
                callback(res);
            }
        }

        /// <summary>
        /// Deletes by id using the same bare-record message GetOne builds, posted to "delete".
        /// </summary>
        public virtual async Task<AdminBasicResponse> Delete(long id)
        {
            AdminMessage<T> msg = new AdminMessage<T>()
            {
                GameId = _config.GameId,
                PlayerID = "-1",
                RequestId = Guid.NewGuid().ToString(),
                Data = new T { ID = id }
            };

            return await _httpRequest.PostRequest<AdminBasicResponse>(_adminURL + "delete", msg, new ChecksumGenerator().GenerateChecksum(msg, _config.GameKey));
        }
    }
}
