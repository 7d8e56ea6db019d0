/*
 * Wraps one sync changeset. The constructors copy the identifying fields from a ChangesetResponse,
 * which the string overload first parses from JSON, and keep its Data payload only when it is a
 * JObject. Callers read the payload either as a dictionary built on demand or as a typed object
 * through ConvertData. ConvertData returns null when the payload is missing or JSON conversion
 * fails.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Galrevio.Wunderlist.Data.WunderAPI;
using Galrevio.Wunderlist.Data.WunderAPI.Dto;

namespace Galrevio.Wunderlist.Business.Sync
{
	public class Changeset
	{
		private readonly JObject _raw;
		private Dictionary<string, object> _data;

		public Changeset(string json) : this(JsonConvert<ChangesetResponse>.Create(json))
		{
		}

		public Changeset(ChangesetResponse response)
		{
			this.Id = response.Id;
			this.Verb = response.Verb;
			this.SubjectType = response.SubjectType;
			this.SubjectId = response.SubjectId;
			this.ContainerType = response.ContainerType;
			this.ContainerId = response.ContainerId;
			this._raw = response.Data as JObject;
		}

		public string Id { get; private set; }
		public string Verb { get; private set; }
		public string SubjectType { get; private set; }
		public string SubjectId { get; private set; }
		public string ContainerType { get; private set; }
		public string ContainerId { get; private set; }

		public Dictionary<string, object> Data
		{
			get
			{
				// Built on first access and cached, so later reads return the same dictionary
				// instance.
				return _data ?? (_data = JsonHelper.CreateDictionary(_raw));
			}
		}

		public T ConvertData<T>() where T : class
		{
			if (_raw == null)
				return null;

			try
			{
				return _raw.ToObject<T>();
			}
			catch (Exception ex)
			{
				// Unwraps an AggregateException so that a wrapped JsonException also counts as a
				// conversion failure; any other exception is rethrown exactly as it was caught.
				if (ex is AggregateException)
					ex = (ex as AggregateException).InnerException;
				if (ex is JsonException)
					return null;
				throw;
			}
		}
	}
}
