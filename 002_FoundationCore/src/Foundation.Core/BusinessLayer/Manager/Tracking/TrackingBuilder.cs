/*
 * Holds one tracking event and a fluent builder that assembles it. Build hands the builder's own
 * parameter dictionary to the event without copying it, so the event and its builder share the
 * same dictionary.
 */
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Manager.Tracking
{
	
	public class TrackingEvent
	{
		
		public string EventId {
			get;
		}

		
		public string ContextId { get; }

		
		public Dictionary<string, string> Properties {
			get;
		}

	
		public TrackOnceType TrackOnceType {
			get;
		}

		
		public TrackingEvent (string eventId, Dictionary<string, string> properties, TrackOnceType trackOnceType, string contextId)
		{
			this.EventId = eventId;
			this.Properties = properties;
			this.TrackOnceType = trackOnceType;
			this.ContextId = contextId;
		}
	}

	
	public class TrackingBuilder
	{
		private readonly Dictionary<string, string> _parameterData = new Dictionary<string, string>();
		private string _contextId;
		private string _eventId;

		private TrackOnceType _trackOnceType;

		
		public TrackingEvent Build ()
		{
			TrackingEvent action = new TrackingEvent (_eventId, _parameterData, _trackOnceType, _contextId);
			return action;
		}

		
		public TrackingBuilder WithParameter (string key, string value)
		{
			// Dictionary.Add throws ArgumentException for a key that is already present, whether
			// it came from WithParameter or WithAllParameters.
			_parameterData.Add (key, value);
			return this;
		}

		public TrackingBuilder WithAllParameters(IDictionary<string, string> parameters){
			// Entries are added one at a time, so a duplicate key throws partway through and
			// leaves the entries added before it in place; a null dictionary throws
			// NullReferenceException.
			foreach (var entry in parameters) {
				_parameterData.Add (entry.Key, entry.Value);
			}
			return this;
		}
		
		public TrackingBuilder WithEventId (string eventId)
		{
			this._eventId = eventId;
			return this;
		}


		public TrackingBuilder WithContextId (string contextId)
		{
			this._contextId = contextId;
			return this;
		}

		
		public TrackingBuilder WithTrackOnce (TrackOnceType trackOnce)
		{
			_trackOnceType = trackOnce;
			return this;
		}
	}
}
