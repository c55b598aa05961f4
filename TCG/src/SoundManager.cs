/*
 * Plays four kinds of audio (background music, sound effects, character voices and UI sounds) from
 * per-kind tables of settings that Initialize empties and the Register methods fill, keyed by
 * trimmed id. Each play call looks up the settings, loads the clip through GameDataManager and
 * takes an AudioSource from AudioPool, which reuses an idle source on the owner object or adds a
 * new one. Background music keeps one source of its own outside the pool and fades in through
 * iTween. Voices track one current source and an optional stop coroutine, so a new voice cuts off
 * the previous one. Animator and patch helpers turn an animator parameter or a GameObject into an
 * id and play it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tcgData;

public class SoundManager : Singleton<SoundManager> {
    
    /// <summary>
    /// Hands out AudioSource components that live on one owner object, growing the set on demand
    /// instead of keeping a fixed size.
    /// </summary>
    private class AudioPool {
			private GameObject owner;
            private readonly HashSet<AudioSource> pool = new HashSet<AudioSource>();
			public AudioPool(GameObject soundObj) {
				owner = soundObj;
			}
			/// <summary>
			/// Persistent sources are created but never added to the set, so no later Get can hand
			/// them to another caller while they are idle.
			/// </summary>
			public AudioSource Get(bool isPersisitent = false) {
                AudioSource find = null;
                // The first source found that is not playing is taken; a source that has finished
                // its clip counts as free.
                foreach (AudioSource item in pool) {
                    if (!item.isPlaying) {
                        find = item;
                        break;
                    }
                }
                // With every pooled source busy (or the set empty), a new component is added, so
                // the number of sources grows with the most sounds played at once.
                if (find == null) {
                    AudioSource newSource = owner.AddComponent<AudioSource>();
                    if (!isPersisitent) {
                        pool.Add(newSource);
                    }
                    find = newSource;
                }
                // Pitch and time are reset because a reused source keeps whatever the last caller
                // set, such as the random pitch from PlayUX.
                if (find != null) {
					find.pitch = 1;
					find.time = 0;
					find.playOnAwake = false;
                } else {
                    LogMgr.Log("Fail to get audio source in pool.", LogType.Error);
                }
                return find;
            }
        }

        /// <summary>
        /// Music settings as stored after RegisterBGM has converted the config; maxVolume is a 0–1
        /// factor.
        /// </summary>
        private class BGMSoundData {
            public string path;
            public int loop;
            public bool fadeIn;
            public bool fadeOut;
            public float maxVolume;
        }
		private class UXSoundData {
			public string path;
		}
		/// <summary>
		/// Voice timings are in seconds after conversion from the config's milliseconds.
		/// </summary>
		private class CVSoundData {
			public string path;
			public float delay;
			public float start;
			public float end;
		}
        private class SFXSoundData {
            public string path;
            public float delay;
            public float start;
        }

        private AudioPool audioPool;
        /// <summary>
        /// Each table keeps the first entry registered under a key; later duplicates are ignored.
        /// </summary>
        private readonly Dictionary<string, BGMSoundData> bgmDataConfig = new Dictionary<string, BGMSoundData>();
        private readonly Dictionary<string, SFXSoundData> sfxDataConfig = new Dictionary<string, SFXSoundData>();
        private readonly Dictionary<string, CVSoundData> cvDataConfig = new Dictionary<string, CVSoundData>();
        private readonly Dictionary<string, UXSoundData> uxDataConfig = new Dictionary<string, UXSoundData>();

        /// <summary>
        /// Clips are cached only by PlayUX, keyed by the UX id.
        /// </summary>
        private readonly Dictionary<string, AudioClip> audioClipCache = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Maps a UX id to the pooled source last used for it; the source still sits in the pool
        /// and can be taken by other calls once idle.
        /// </summary>
        private readonly Dictionary<string, AudioSource> audioSourceCache = new Dictionary<string, AudioSource>();

        /// <summary>
        /// Taken from the pool as persistent in Initialize, so other sounds never reuse it.
        /// </summary>
        private AudioSource bgm;
        private string curBGMId;
        private AudioSource curCV;
        private GameObject ownerObj;
        private Coroutine curCorCV;

		public void Initialize(GameObject soundObj) {
			ownerObj = soundObj;

			// Initialize wipes every table, so Register calls made before it are lost and must
			// come after.
			bgmDataConfig.Clear();
			sfxDataConfig.Clear();
			cvDataConfig.Clear();
			uxDataConfig.Clear();
			audioClipCache.Clear();
			audioSourceCache.Clear();

			audioPool = new AudioPool (soundObj);
			bgm = audioPool.Get (true);
            
            EventManager.RegisterEvent(GameEvent.EventType.SOUND_FADING, OnBGMUpdate, false);
		}

        /// <summary>
        /// MaxVolume is a percentage: 80 becomes 0.8, while 150 is clamped to 1.0 and -5 to 0.
        /// </summary>
        public void RegisterBGM(BGMSound config) {
            string key = GetID(config.ID);
            if (!this.bgmDataConfig.ContainsKey(key)) {
                var data = new BGMSoundData {
                    path = config.Path,
                    loop = config.Loop,
                    fadeIn = config.Fadein == 1,
                    fadeOut = config.Fadeout == 1,
                    maxVolume = Mathf.Clamp(config.MaxVolume / 100.0f, 0.0f, 1.0f)
                };
                this.bgmDataConfig.Add(key, data);
            }
        }

        public void RegisterSFX(SFXSound config) {
            string key = GetID(config.ID);
            if (!sfxDataConfig.ContainsKey(key)) {
                // Delay and start come in milliseconds: 500 becomes 0.5 seconds, and a negative
                // value becomes 0.
                var data = new SFXSoundData {
                    path = config.Path
                    , delay = Mathf.Max(0.0f, config.delay * 0.001f)
                    , start = Mathf.Max(0.0f, config.start * 0.001f)
                };
                this.sfxDataConfig.Add(key, data);
            }
        }
		public void RegisterCV(CVSound config) {
			string key = GetID(config.ID);
			if (!cvDataConfig.ContainsKey(key)) {
				var data = new CVSoundData {
					path = config.Path
					, delay = Mathf.Max(0.0f, config.delay * 0.001f)
                    , start = Mathf.Max(0.0f, config.start * 0.001f)
                    , end = Mathf.Max(0.0f, config.end * 0.001f)
				};
				this.cvDataConfig.Add(key, data);
			}
		}

		public void RegisterUX(UXSound config) {
			string key = GetID(config.ID);
			if (!uxDataConfig.ContainsKey(key)) {
				var data = new UXSoundData {
					path = config.Path
				};
				this.uxDataConfig.Add(key, data);
			}
		}

        /// <summary>
        /// Only the dictionaries are emptied; the AudioSource components stay on the owner object
        /// and in the pool.
        /// </summary>
        public void UnloadSound() {
            audioSourceCache.Clear();
            audioClipCache.Clear();
        }

        public void PreloadSound() {
        }

        public void PlayBGM(string id) {

			if (string.IsNullOrEmpty (id))
				return;

            // Asking for the music already playing does nothing, so the track is not restarted and
            // faded again.
            if (curBGMId == id) {
                return;
            }
            id = GetID(id);

            BGMSoundData info;
            bool result = bgmDataConfig.TryGetValue(id, out info);
            if (!result) {
                return;
            }
            bgm.clip = Singleton<GameDataManager>.Instance.LoadBGM(info.path);
            // Only a negative loop value loops; 0 or a positive count plays the track once.
            bgm.loop = info.loop < 0;
            bgm.Play();

            curBGMId = id;
            // Volume starts at 0 and rises, so each new track fades in from silence.
            FadeBGM();

        }
        public void StopBGM() {
            bgm.Stop();
            curBGMId = null;
        }
        /// <summary>
        /// The tween runs linearly from 0 to the player's music volume over the global fade-in time
        /// and calls "OnBGMUpdate_4iTween" on the owner object each frame.
        /// </summary>
        private void FadeBGM() {
            bgm.volume = 0.0f;
            iTween.ValueTo(ownerObj, iTween.Hash(
                "from", 0
                , "to", PlayerPrefsManager.Instance.GetBGMVolume()
                , "time", GlobalInfo.GetValueByGlobalType(GlobalInfo.GLOBAL_TYPE.GLOBAL_SOUND_FADEIN)
                , "onupdatetarget", ownerObj
                , "onupdate", "OnBGMUpdate_4iTween"
                , "easetype", iTween.EaseType.linear
            ));
        }
       
        /// <summary>
        /// Handles the SOUND_FADING event; args[0] must be a boxed float factor, or the cast
        /// throws.
        /// </summary>
        private void OnBGMUpdate(params object[] args) {
            if (string.IsNullOrEmpty(curBGMId) || !bgmDataConfig.ContainsKey(curBGMId)) {
                return;
            }
			BGMSoundData info = bgmDataConfig[curBGMId];
			// With maxVolume 0.8 and a factor of 0.5, the music volume becomes 0.4.
			bgm.volume = info.maxVolume * (float)args [0];
        }

		public void PlayUX(string id) {
			
			id = GetID(id);
			UXSoundData info;
			bool result = uxDataConfig.TryGetValue(id, out info);
			if (!result) {
				return;
			}

			AudioClip clip = null;
			// A clip that fails to load is not cached, so the next call tries the load again.
			if (!audioClipCache.TryGetValue(id, out clip)) {
				clip = Singleton<GameDataManager>.Instance.LoadSFX(info.path);
                if (clip == null) {
                    return;
                }
				audioClipCache.Add(id, clip);
			}

			AudioSource source;
			// A cached source is dropped if another call has since played a different clip on it
			// through the pool.
			if (!audioSourceCache.TryGetValue(id, out source) || source.clip != clip) {
				source = audioPool.Get(false);
				audioSourceCache[id] = source;
			}
			source.clip = clip;
			source.volume = PlayerPrefsManager.Instance.GetSFXVolume();
			// A random pitch between 0.9 and 1.1 keeps repeated UI sounds from sounding identical.
			source.pitch = Random.Range(0.9f, 1.1f);
			source.Play();
		}

		public void PlayCV(string charId, string voiceId) {
			// Both parts are trimmed before joining: charId 12 and voiceId " hi " give the key
			// "12_hi".
			string id = GetID (charId) + "_" + GetID (voiceId);
			PlayCV (id);
		}
		public void PlayCV(int charId, string voiceId) {
			PlayCV (charId.ToString(), voiceId);
		}
		public void PlayCV(string id) {

			id = GetID(id);

			CVSoundData info;
			bool result = cvDataConfig.TryGetValue(id, out info);
			if (!result) {
				return;
			}

			// The previous voice and its stop timer end before the new one starts, even if the new
			// clip fails to load.
			StopCV ();

			AudioClip clip = Singleton<GameDataManager>.Instance.LoadCV(info.path);

			AudioSource source = audioPool.Get (false);
			source.clip = clip;
			source.volume = PlayerPrefsManager.Instance.GetSFXVolume();
			// Setting time before playing makes the clip begin from the offset instead of the
			// start.
			if (info.start > 0) {
				source.time = info.start;
			}
			if (info.delay > 0) {
				source.PlayDelayed (info.delay);
			} else {
				source.Play ();
			}

			if (info.end > 0) {
				// The stop time counts the delay plus the stretch from start to end: delay 0.5,
				// start 1.0 and end 3.0 stop the voice 2.5 seconds after this call.
				float d = info.delay + info.end - info.start;
				curCorCV = Globals.Instance.StartCoroutine (WaitToStopCV (d));
			}

			curCV = source;
		}

		/// <summary>
		/// Clears both references, so a later StopCV does nothing and the timer cannot stop a newer
		/// voice.
		/// </summary>
		public void StopCV() {
            if (curCorCV != null) {
                Globals.Instance.StopCoroutine(curCorCV);
            }
            if (curCV != null)
            {
                curCV.Stop();
            }
			curCV = null;
			curCorCV = null;
		}

		/// <summary>
		/// Runs on Globals.Instance, so the timer does not depend on this class being a running
		/// component.
		/// </summary>
		private IEnumerator WaitToStopCV(float duration){
			yield return new WaitForSeconds (duration);
			StopCV ();
		}

		public void PlaySFX(string id) {
            
			id = GetID(id);

            SFXSoundData info;
            bool result = sfxDataConfig.TryGetValue(id, out info);
            if (!result) {
                return;
            }

            AudioClip clip = Singleton<GameDataManager>.Instance.LoadSFX(info.path);

            // Sound effects are loaded on every call and not cached, unlike PlayUX.
            AudioSource source = audioPool.Get(false);
            source.clip = clip;
            source.volume = PlayerPrefsManager.Instance.GetSFXVolume();
            if (info.start > 0) {
                source.time = info.start;
            }
            if (info.delay > 0) {
                source.PlayDelayed(info.delay);
            } else {
                source.Play();
            }
        }

        // Control Animator .
        public void PlaySFXWithAnim(Animator animCtrl, string stateName, int stateValue, bool bIsPlaySfx = true)
        {
            // The animator parameter is set first, so it changes even when the sound id is not
            // registered and nothing plays.
            animCtrl.SetInteger(stateName, stateValue);
            if (bIsPlaySfx)
            {
                PlaySFX(animCtrl, stateName, stateValue);
            }
        }
        /// <summary>
        /// This overload always plays the sound, with true mapped to 1 and false to 0 in the id.
        /// </summary>
        public void PlaySFXWithAnim(Animator animCtrl, string stateName, bool stateValue)
        {
            animCtrl.SetBool(stateName, stateValue);
            PlaySFX(animCtrl, stateName, stateValue ? 1 : 0);
        }
        // Trigger .
        public void PlaySFXWithAnim(Animator animCtrl, string stateName)
        {
            // Triggers carry no value, so 0 fills the value slot of the id.
            animCtrl.SetTrigger(stateName);
            PlaySFX(animCtrl, stateName, 0);
        }

        /// <summary>
        /// The id uses the literal name "State" and the int passed to Animator.Play.
        /// </summary>
        public void PlaySFXWithAnim(Animator animCtrl, int state)
        {
            animCtrl.Play(state);
            PlaySFX(animCtrl, "State", state);
        }

        private void PlaySFX(Animator animCtrl, string stateName, int stateValue)
        {
            // The key is "controller;parameter;value", so controller "Card", parameter "Flip" and
            // true give "Card;Flip;1".
            string sfxId = string.Format("{0};{1};{2}", animCtrl.runtimeAnimatorController.name, stateName, stateValue);
            PlaySFX(sfxId);
        }

        /// <summary>
        /// Null and empty both become an empty string; any other id loses surrounding whitespace.
        /// </summary>
        private string GetID(string id) {
			return string.IsNullOrEmpty(id) ? string.Empty : id.Trim();

		}

        public void FromPatchToClick(GameObject go)
        {
            // Clicks always make a sound, falling back to "click_common" when nothing matches.
            string sfx = GetSFXBy(go, PatchSFXPlaySet.Category.Click) ?? "click_common";
            PlayUX(sfx);
        }
        public void FromPatchToTransition(GameObject go)
        {
            string sfx = GetSFXBy(go, PatchSFXPlaySet.Category.Transition);
            if (!string.IsNullOrEmpty(sfx))
            {
                PlayUX(sfx);
            }
        }

        /// <summary>
        /// A registered UX id equal to the object's path wins regardless of category; otherwise the
        /// PatchSFXPlaySet's sound is used only if its category matches.
        /// </summary>
        private string GetSFXBy(GameObject go, PatchSFXPlaySet.Category patchCategory)
        {
            if (go == null)
            {
                return null;
            }
            string url = MGUtility.GetObjPath(go);
            if (!string.IsNullOrEmpty(url) && uxDataConfig.ContainsKey(url))
            {
                return url;
            }
            PatchSFXPlaySet patchSet = go.GetComponent<PatchSFXPlaySet>();
            if (patchSet != null && patchSet.category == patchCategory)
            {
                return patchSet.sfx;
            }
            return null;
        }
    }
