/*
 * Plays sound effects through one shared AudioSource and background music through BGMPlayer
 * objects, each a small state machine over its own instantiated AudioSource. Starting a new track
 * moves the current player into a fade-out slot, destroying whatever was fading there, then
 * creates a fresh current player. Update must tick both players every frame, since fades advance
 * only there, and pause, resume and stop are forwarded to both. Initialize runs from the
 * singleton's Awake; it supplies the effect source and keeps the object across scene loads.
 */
using UnityEngine;

[System.Serializable]
public class SoundManager : SingletonMonoBehaviour<SoundManager> {
	private AudioSource mAudioSource;
	
	private BGMPlayer mCurrentBGMPlayer;
	private BGMPlayer mFadeOutBGMPlayer;
	
	
	public void setBGMVolume( float iVolume ){
	}
	
	public bool PlaySE( SEList iSEName ) {		
		// Effect clips are found under Resources by enum member name, so a member X loads
		// Sounds/SE_X; a missing clip returns false and plays nothing.
		string pass = "Sounds/SE_" + iSEName.ToString();
		
		AudioClip se = Resources.Load<AudioClip>(pass);
		
		if( !se ){
			return false;
		}
		
		// PlayOneShot lets several effects overlap on the single shared source.
		mAudioSource.PlayOneShot(se);
		
		return true;
	}
	
	public void PlayBGM( BGMList iBGMName, float iFadeTime ) {
		PlayBGM( iBGMName, 1f, iFadeTime );
	}
	
	public void PlayBGM( BGMList iBGMName, float iVolume, float iFadeTime ) {

		// With music disabled in Settings nothing changes: the current track keeps its state and
		// no new one is loaded.
		if (Settings.GetInstance().bgmEnable == false) {
			return;
		}
		
		// Only one fade-out is kept, so a player still fading from an earlier switch is destroyed
		// at once and cut off.
		if( mFadeOutBGMPlayer != null ) {
			mFadeOutBGMPlayer.Destroy();
		}
		
		if( mCurrentBGMPlayer != null ) {
			// This stores iFadeTime and, from FadeIn or Playing, enters FadeOut; the old player
			// keeps ticking in Update until the fade ends.
			mCurrentBGMPlayer.StopBGM( iFadeTime );
			mFadeOutBGMPlayer = mCurrentBGMPlayer;
		}
		
		// The prefab path pads the enum's integer value to three digits, so value 7 gives
		// Sounds/BGM_007.
		string pass = string.Format("Sounds/BGM_{0:000}",(int)iBGMName);
		
		AudioSource prefab = Resources.Load<AudioSource>(pass);
		AudioSource bgm = prefab ? Instantiate(prefab) as AudioSource : null;
		
		// Without a prefab or clip an empty BGMPlayer becomes current; with no source its control
		// calls return early, so the next switch has nothing to fade.
		if( !bgm || !bgm.clip ){
			mCurrentBGMPlayer = new BGMPlayer();
			return;
		}
		
		mCurrentBGMPlayer = new BGMPlayer( bgm );
		
		// The new player starts in Wait, and this call moves it to FadeIn when iFadeTime is above
		// zero, otherwise straight to Playing.
		mCurrentBGMPlayer.PlayBGM( iFadeTime, iVolume );
		
		// Parenting under this object keeps the music object across scene loads, because
		// Initialize marks this GameObject DontDestroyOnLoad.
		bgm.transform.parent = transform;
	}
	
	/// <summary>
	/// A player in Wait starts again with its stored fade-in time, and a paused one returns to the
	/// state it paused from; other states ignore this call.
	/// </summary>
	public void PlayBGM(){
		if( mCurrentBGMPlayer != null ) {
			mCurrentBGMPlayer.PlayBGM();
		}
		
		if( mFadeOutBGMPlayer != null ) {
			mFadeOutBGMPlayer.PlayBGM();
		}
	}
	
	public void PauseBGM() {
		if( mCurrentBGMPlayer != null ) {
			mCurrentBGMPlayer.PauseBGM();
		}
		
		if( mFadeOutBGMPlayer != null ) {
			mFadeOutBGMPlayer.PauseBGM();
		}
	}
	
	public void StopBGM( float iFadeTime ){
		if( mCurrentBGMPlayer != null ) {
			mCurrentBGMPlayer.StopBGM( iFadeTime );
		}
		
		if( mFadeOutBGMPlayer != null ) {
			mFadeOutBGMPlayer.StopBGM( iFadeTime );
		}
	}
	
	public void Update(){
		if( mCurrentBGMPlayer != null ) {
			mCurrentBGMPlayer.Update();
		}
		
		if( mFadeOutBGMPlayer != null ) {
			mFadeOutBGMPlayer.Update();
		}
	}
	
	/// <summary>
	/// An AudioSource already on the object is reused for effects; one is added only if none
	/// exists.
	/// </summary>
	protected override void Initialize() {
		mAudioSource = GetComponent<AudioSource> ();
		if( !mAudioSource ){
			mAudioSource = gameObject.AddComponent<AudioSource> ();
		}
		
		DontDestroyOnLoad(gameObject);
	}
	
	[System.Serializable]
	private class BGMPlayer {
		private AudioSource mSource;
		private State mState;
		private float mFadeInTime;
		private float mFadeOutTime;
		/// <summary>
		/// Set once a FadeOut completes and read through HadFadeOut.
		/// </summary>
		private bool mEndFadeOut;
		private float mVolume;
		
		public BGMPlayer() {
		}
		
		public BGMPlayer( AudioSource iBGMSource ) {
			mSource = iBGMSource;
			
			if( !mSource || !mSource.clip ){
				Debug.LogWarning( "BGM ID:" + iBGMSource + " is not found." );
				return;
			}
			
			// Playback does not begin here; the first PlayBGM call moves the player out of Wait.
			mState = new Wait( this );
		}
		
		public bool HadFadeOut() {
			return mEndFadeOut;
		}
		
		public void SetFadeOut( bool iIs ) {
			mEndFadeOut = iIs;
		}
		
		public float getVolume() {
			return mVolume;
		}
		
		public void Destroy() {
			if( mSource == null ) {
				return;
			}
			
			DestroyObject( mSource.gameObject );
		}
		
		public void PlayBGM() {
			if( mSource == null ) {
				return;
			}
			
			mState.PlayBGM();
		}
		
		public void PlayBGM( float iFadeTime, float iVolume ) {
			if( mSource == null ) {
				return;
			}
			
			// Volume and fade time are stored before delegating, because Wait reads mFadeInTime
			// and the later states read the volume.
			mVolume = iVolume;
			mFadeInTime = iFadeTime;
			
			mState.PlayBGM();
		}
		
		public void PauseBGM() {
			if( mSource == null ) {
				return;
			}
			
			mState.PauseBGM();
		}
		
		public void StopBGM( float iFadeTime ) {
			if( mSource == null ) {
				return;
			}
			
			mFadeOutTime = iFadeTime;
			
			mState.StopBGM();
		}
		
		public void Update() {
			if( mSource == null ) {
				return;
			}
			
			mState.Update();
		}
		
		public void setVolume( float iVolume ) {
			mSource.volume = iVolume;
		}
		
		/// <summary>
		/// The base state ignores every call, and each subclass overrides only the calls it reacts
		/// to, so StopBGM in Wait does nothing.
		/// </summary>
		private class State {
			protected BGMPlayer mBGMPlayer;
			
			public State( BGMPlayer iBGMPlayer ) {
				mBGMPlayer = iBGMPlayer;
			}
			
			public virtual void PlayBGM() { }
			
			public virtual void PauseBGM() { }
			
			public virtual void StopBGM() { }
			
			public virtual void Update() { }
		}
		
		private class Wait : State {
			public Wait( BGMPlayer iBGMPlayer ) : base( iBGMPlayer ) {
			}
			
			public override void PlayBGM() {
				if( mBGMPlayer.mFadeInTime > 0f ) {
					mBGMPlayer.mState = new FadeIn( mBGMPlayer );
				} else {
					mBGMPlayer.mState = new Playing( mBGMPlayer );
				}
			}
		}
		
		private class FadeIn : State {
			private float mTime;
			
			public FadeIn( BGMPlayer iBGMPlayer ) : base( iBGMPlayer ) {
				// The source starts silent, and FadeIn.Update raises the volume from there.
				mBGMPlayer.mSource.Play();
				mBGMPlayer.mSource.volume = 0f;
			}
			
			public override void PauseBGM() {
				mBGMPlayer.mState = new Pause( mBGMPlayer, this );
			}
			
			public override void StopBGM() {
				mBGMPlayer.mState = new FadeOut( mBGMPlayer );
			}
			
			public override void Update() {
				mTime += Time.deltaTime;
				
				// The volume ramps linearly: with fade time 2 and volume 0.8, after 0.5 seconds
				// progress is 0.25 and the volume is 0.2.
				float progress = mTime / mBGMPlayer.mFadeInTime;
				mBGMPlayer.mSource.volume = progress * mBGMPlayer.getVolume();
				
				if( mTime >= mBGMPlayer.mFadeInTime ) {
					// Sets the exact target volume, since on the last frame progress can exceed 1.
					mBGMPlayer.setVolume( mBGMPlayer.getVolume() );
					mBGMPlayer.mState = new Playing( mBGMPlayer );
				}
			}
		}
		
		private class Playing : State {
			public Playing( BGMPlayer iBGMPlayer ) : base( iBGMPlayer ) {
				// The source is started only when idle, so coming from FadeIn keeps the clip going
				// without restarting it.
				if( !mBGMPlayer.mSource.isPlaying ) {
					mBGMPlayer.mSource.volume = mBGMPlayer.getVolume();
					mBGMPlayer.mSource.Play();
				}
			}
			
			public override void PauseBGM() {
				mBGMPlayer.mState = new Pause( mBGMPlayer, this );
			}
			
			public override void StopBGM() {
				mBGMPlayer.mState = new FadeOut( mBGMPlayer );
			}
		}
		
		private class Pause : State {
			/// <summary>
			/// Resuming restores this same object, so a FadeIn or FadeOut carries on from its
			/// elapsed mTime.
			/// </summary>
			private State mPreState;
			
			public Pause( BGMPlayer iBGMPlayer, State iPreState ) : base( iBGMPlayer ) {
				mPreState = iPreState;
				mBGMPlayer.mSource.Pause();
			}
			
			/// <summary>
			/// Stopping while paused skips any fade and returns to Wait at once.
			/// </summary>
			public override void StopBGM() {
				mBGMPlayer.mSource.Stop();
				mBGMPlayer.mState = new Wait( mBGMPlayer );
			}
			
			public override void PlayBGM() {
				mBGMPlayer.mState = mPreState;
				mBGMPlayer.mSource.Play();
			}
		}
		
		private class FadeOut : State {
			private float mInitVolume;
			private float mTime;
			
			public FadeOut( BGMPlayer iBGMPlayer ) : base( iBGMPlayer ) {
				// The fade starts from the current volume, so stopping midway through a fade-in
				// fades out from that partial level.
				mInitVolume = mBGMPlayer.mSource.volume;
			}
			
			public override void PauseBGM() {
				mBGMPlayer.mState = new Pause( mBGMPlayer, this );
			}
			
			public override void Update() {
				mTime += Time.deltaTime;
				
				// Volume is mInitVolume times the share of the fade left; with initial 0.6, halfway
				// gives 0.3.
				float progress = mTime / mBGMPlayer.mFadeOutTime;
				mBGMPlayer.mSource.volume = mInitVolume * ( 1f - progress );
				
				// On completion the player goes back to Wait, where a later PlayBGM() can start it
				// again.
				if( mTime >= mBGMPlayer.mFadeOutTime ) {
					mBGMPlayer.mSource.volume = 0f;
					mBGMPlayer.mSource.Stop();
					mBGMPlayer.mState = new Wait( mBGMPlayer );
					mBGMPlayer.SetFadeOut( true );
				}
			}
		}
	}
}
