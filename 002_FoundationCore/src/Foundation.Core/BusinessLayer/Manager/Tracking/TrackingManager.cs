using System.Collections.Generic;
using Foundation.Core.BusinessLayer.DBManager;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.BusinessLayer.Manager.Lifecycle;

namespace Foundation.Core.BusinessLayer.Manager.Tracking
{
	

	/// <summary>
	/// track tagging many actions at the same event will all
	/// track once function to avaid duplication
	/// the first tag in the same scope will get called
	/// the other are stored in the
	/// _trackingIdsToSurpassForCurrentSession
	/// for next tagging call the TrackOnce Scope is checked against
	/// existance in _trackingIdsToSurpassForCurrentSession
	/// if exist look for the children tag
	/// respecting the TrackingIdsToSurpassForCurrentSession
	/// </summary>
	public class TrackingManager : ITrackingManager
	{
		private readonly IFoundationConfigurationManager _foundationConfigurationManager;
		private readonly ITrackingChannel _trackingChannel;
		/// <summary>
		/// Track-once ids already used since the last resume. The first event with an id gets
		/// through, and later ones with that id are dropped.
		/// </summary>
		private readonly IList<string> _trackingIdsToSurpassForCurrentSession;

		
		public TrackingManager (ITrackingChannel trackingChannel, ILifecycleManager lifecycleManager, IFoundationConfigurationManager foundationConfigurationManager)
		{
			
			this._trackingChannel = trackingChannel;
			_foundationConfigurationManager = foundationConfigurationManager;
			_trackingIdsToSurpassForCurrentSession = new List<string> ();
			// Each resume clears the track-once ids, so TrackOnce events may be sent again once
			// per resume.
			lifecycleManager.AppStateChanged += HandleAppStateChanged;
			// Starts from the stored setting. Enable and Disable write their change back to the
			// configuration manager.
			IsDisabled = !_foundationConfigurationManager.IsTrackingEnabled;
		}

	
		public bool IsDisabled {
			get;
			protected set;
		}

		
		public Dictionary<string, string> DefaultParameter {
			get;
			set;
		}

		
		public void Enable ()
		{
			IsDisabled = false;
			_foundationConfigurationManager.IsTrackingEnabled = true;
		}

		
		public void Disable ()
		{
			IsDisabled = true;
			_foundationConfigurationManager.IsTrackingEnabled = false;
		}

		
		public void Track (TrackingEvent toBeTracked)
		{
			if (!ShouldTrack (toBeTracked)) {
				return;
			}

			var eventToBeTracked = GetTrackingWithDefaultContextDataAttached (toBeTracked);

			_trackingChannel.Track (eventToBeTracked);
		}

		public void TrackFromBackground (TrackingEvent toBeTracked)
		{
			if (!ShouldTrack (toBeTracked)) {
				return;
			}

			var eventToBeTracked = GetTrackingWithDefaultContextDataAttached (toBeTracked);

			_trackingChannel.TrackFromBackground (eventToBeTracked);
		}

		
		/// <summary>
		/// Clears the cached tracking since param was ment for actions in one single app lifetime
		/// </summary>
		private void ClearCachedTracking ()
		{
			_trackingIdsToSurpassForCurrentSession.Clear ();
		}

		/// <summary>
		/// None and unknown types fall through to EventId. ShouldTrack returns before calling this
		/// for None.
		/// </summary>
		private string GetTrackOnceIdToBeUsed (TrackingEvent action)
		{
			switch (action.TrackOnceType) {
				case TrackOnceType.None:
					break;
				case TrackOnceType.OnceForAction:
					return action.EventId;
				case TrackOnceType.OnceForContextData:
					return action.ContextId;
			}
			return action.EventId;
		}

		/// <summary>
		/// Event properties override defaults on duplicate keys: defaults {a:1, b:2} with event
		/// {b:3} give {a:1, b:3}. Without defaults the event goes out unchanged.
		/// </summary>
		private TrackingEvent GetTrackingWithDefaultContextDataAttached (TrackingEvent toBeTracked)
		{
			if (DefaultParameter == null || DefaultParameter.Count == 0) {
				return toBeTracked;
			}

			var mergedParameters = new Dictionary<string, string> (DefaultParameter);
			if (toBeTracked.Properties != null) {
				foreach (var property in toBeTracked.Properties) {
					mergedParameters [property.Key] = property.Value;
				}
			}

			var newTracked = new TrackingBuilder ().WithEventId (toBeTracked.EventId)
				.WithContextId (toBeTracked.ContextId)
				.WithAllParameters (mergedParameters)
				.WithTrackOnce (toBeTracked.TrackOnceType)
				.Build ();

			return newTracked;
		}

		private void HandleAppStateChanged (object sender, AppLifecycleChange lifecycleState)
		{
			if (lifecycleState == AppLifecycleChange.Resume) {
				ClearCachedTracking ();
			}
		}

		
		private bool ShouldTrack (TrackingEvent toBeTracked)
		{
			if (IsDisabled) {
				return false;
			}

			if (toBeTracked.TrackOnceType == TrackOnceType.None) {
				return true;
			}

			// A TrackOnce event whose chosen id is null or empty is never tracked, and its id is
			// not recorded.
			string trackOnceIdToBeUsed = GetTrackOnceIdToBeUsed (toBeTracked);


			// if it's within the already tracked Actions of this session the Action will not be tracked
			if (_trackingIdsToSurpassForCurrentSession.Contains (trackOnceIdToBeUsed)) {
				return false;
			} else if (string.IsNullOrEmpty (trackOnceIdToBeUsed)) {
				return false;
			} else {
				_trackingIdsToSurpassForCurrentSession.Add (trackOnceIdToBeUsed);
			}

			return true;
		}
	}
}
