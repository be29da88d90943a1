/*
 * Plays clips on a fixed pool of AudioSource channels and fades them out. play takes the first
 * channel not playing, loads the clip, records its volume in the matching kyAudioData and returns
 * the channel index, or -1 when every channel is busy. Callers keep that index for stop, isPlay
 * and setPlayingVolume. stop only marks the channel; LateUpdate then lowers its volume each frame
 * and stops it once the fade time has passed. The on/off flag lives in PlayerPrefs, and the BGM
 * and SE volumes are read from PlayerPrefs keys named in kySaveDataManager.
 */
using UnityEngine;

[System.Serializable]
public class kyAudioData
{
    // フェードアウトにかかる秒数
    public float    m_FadeTime  = 0.0f;

    // 経過時間
    public float    m_Count     = 0.0f;

    // 現在のVolume
    public float    m_Volume    = 0.0f;

    // フェードアウトしているか
    public bool     m_isStop    = false;

}

[System.Serializable]
public class kySoundManager : MonoBehaviour
{
    public AudioClip[]          m_AudioClip;

    public AudioSource[]        m_AudioSource;

    public kyAudioData[]        m_AudioData;

    public bool                 m_SoundOff;

    public float m_BgmVolume;
    public float m_SeVolume;

    private int m_ChannelNum;

    private string m_SaveSoundOff = "SoundOff";

    public void Awake()
    {
        // AudioSourceがNullならエラー
        if ( m_AudioSource == null ) {
            Debug.Log ( "Error m_AudioSource missing!" );
            return ;
        }

        // m_AudioData is indexed by the same channel numbers, so it needs at least this many
        // entries.
        m_ChannelNum = m_AudioSource.Length;

        // サウンドの有り無しをロード
        int soundoff    = PlayerPrefs.GetInt ( m_SaveSoundOff );

        // A stored 0, which is also the value when the key is absent, calls setSoundEnable(false).
        // That leaves m_SoundOff false, so LateUpdate keeps channels unmuted, and the value is
        // written back.
        if ( soundoff == 0 ) {
            setSoundEnable ( false );
        } else {
            setSoundEnable ( true );
        }

        loadSoundVolume();
    }

    public void Start()
    {
        loadSoundVolume();
    }


    public void LateUpdate()
    {
        for ( int i = 0; i < m_ChannelNum; i++ ) {

            // 再生中でないなら飛ばす
            if ( m_AudioSource[i].isPlaying == false ) {
                continue;
            }

            // Mute is refreshed every frame on playing channels, so changing m_SoundOff also
            // affects sounds already playing.
            m_AudioSource[i].mute = m_SoundOff;

            // ストップするか
            if ( m_AudioData[i].m_isStop == true ) {
                float   percent;
                // Linear fade: with a fade time of 1.0 and 0.25 s elapsed, percent is 0.75, so a
                // recorded volume of 0.8 becomes 0.6.
                percent = ( m_AudioData[ i ].m_FadeTime - m_AudioData[ i ].m_Count ) / m_AudioData[ i ].m_FadeTime;

                float vol = m_AudioData[ i ].m_Volume * percent;
                // Values at or below 0.01 are clamped to silence, including the negative results
                // once Count passes FadeTime.
                if ( vol <= 0.01f )
                    vol = 0.0f;
                
                m_AudioSource[ i ].volume = vol;

                // The check uses Count before this frame's increment, so the channel stops on the
                // first frame where elapsed time has reached the fade time.
                if ( m_AudioData[ i ].m_FadeTime <= m_AudioData[ i ].m_Count ) {
                    m_AudioSource[ i ].Stop();
                }

                m_AudioData[ i ].m_Count += Time.deltaTime;
            }

        }
    }

    // SEを再生
    public int play( int index, bool loop )
    {
        int     ret = -1;
        int     i;

        for ( i = 0; i < m_ChannelNum; i++ ) {
            if ( m_AudioSource[ i ].isPlaying == false ) {
                ret = i;
                break;
            }
        }

        float vol;

        // Clips 0 to 5 use the BGM volume and higher indices use the SE volume, so clip order in
        // m_AudioClip decides which setting applies to a sound.
        if ( index > 5 ) {
            vol = m_SeVolume;
        } else {

            vol = m_BgmVolume;
        }

        // With no free channel nothing plays and -1 is returned; stop, isPlay and setPlayingVolume
        // ignore that ID because it is out of range.
        if ( ret != -1 ) {
            m_AudioSource[ ret ].clip = m_AudioClip[ index ];
            m_AudioSource[ ret ].loop = loop;

            m_AudioSource[ ret ].volume = vol;
            m_AudioSource[ ret ].pitch = 1.0f;
            m_AudioSource[ ret ].Play();
            m_AudioSource[ ret ].transform.position = new Vector3( 0, 0, 0 );

            m_AudioData[ ret ].m_Volume = vol;
            m_AudioData[ ret ].m_FadeTime = 0.0f;
            m_AudioData[ ret ].m_Count = 0.0f;
            m_AudioData[ ret ].m_isStop = false;

        }

        return ret;
    }

    /// <summary>
    /// Positional variant: it plays at volume 1.0 regardless of the BGM and SE settings and moves
    /// the source to pos.
    /// </summary>
    public int play( int index, Vector3 pos, bool loop )
    {
        int     ret = -1;
        int     i;

        for ( i = 0; i < m_ChannelNum; i++ ) {
            if ( m_AudioSource[ i ].isPlaying == false ) {
                ret = i;
                break;
            }
        }

        if ( ret != -1 ) {
            m_AudioSource[ ret ].clip = m_AudioClip[ index ];
            m_AudioSource[ ret ].loop = loop;
            m_AudioSource[ ret ].volume = 1.0f;
            m_AudioSource[ ret ].pitch = 1.0f;
            m_AudioSource[ ret ].Play();
            m_AudioSource[ ret ].transform.position = pos;

            m_AudioData[ ret ].m_Volume = 1.0f;
            m_AudioData[ ret ].m_FadeTime = 0.0f;
            m_AudioData[ ret ].m_Count = 0.0f;
            m_AudioData[ ret ].m_isStop = false;
        }

        return ret;
    }

    // SEの停止
    public void stop( int ID, float fade )
    {
        // Only marks the channel; LateUpdate performs the fade, starting from the volume recorded
        // at play time or set later through setPlayingVolume.
        if ( ID >= 0 && ID < m_ChannelNum ) {
            m_AudioData[ ID ].m_FadeTime = fade;
            m_AudioData[ ID ].m_isStop = true;
        }
    }

    // SEを一時停止
    public void pause( int ID )
    {
        if ( ID >= 0 && ID < m_ChannelNum )
            m_AudioSource[ ID ].Pause();
    }

    // SE再生中判定
    public bool isPlay( int ID )
    {
        bool    ret = false;

        if ( ID >= 0 && ID < m_ChannelNum )
            ret = m_AudioSource[ ID ].isPlaying;

        return  ret;
    }

    // オーディオソース取得
    public AudioSource getAudioSource( int ID )
    {
        // ID must be a valid channel index, because it is used here without a range check.
        return  m_AudioSource[ ID ];
    }
    // オーディオデータを領域
    public void setData( int ID, kyAudioData data )
    {
        if ( ID >= 0 && ID < m_ChannelNum )
            m_AudioData[ ID ] = data;
    }

    // サウンドの有り無し
    public bool getSoundEnable()
    {
        return m_SoundOff;
    }
    public void setSoundEnable ( bool enable )
    {
        if ( enable == true ) {
            // Stores 1 for true and 0 for false, which matches the read in Awake.
            PlayerPrefs.SetInt ( m_SaveSoundOff, 1 );
        } else {
            PlayerPrefs.SetInt ( m_SaveSoundOff, 0 );
        }

        m_SoundOff = enable;
    }

    // セーブデータにロード
    public void loadSoundVolume()
    {
        // Entries 6 and 7 of kySaveDataManager.m_SaveName are the BGM and SE volume keys; a
        // missing key reads as 0.
        m_BgmVolume = PlayerPrefs.GetFloat( kySaveDataManager.m_SaveName[ 6 ] );
        m_SeVolume = PlayerPrefs.GetFloat( kySaveDataManager.m_SaveName[ 7 ] );
    }

    public void setVolumeBgm( float bgm )
    {
        m_BgmVolume = bgm;

        // Values below 0.05 snap to 0, so the lowest slider positions are fully silent.
        if ( m_BgmVolume < 0.05f )
            m_BgmVolume = 0.0f;
    }

    public float getVolumeBgm()
    {
        return  m_BgmVolume;
    }

    public void setVolumeSe( float se )
    {
        m_SeVolume = se;

        if ( m_SeVolume < 0.05f )
            m_SeVolume = 0.0f;
    }

    public float getVolumeSe()
    {
        return m_SeVolume;
    }

    public void setPlayingVolume( int ID, float vol )
    {
        if ( ID >= 0 && ID < m_ChannelNum ) {
            m_AudioData[ ID ].m_Volume = vol;
            // The recorded volume is updated as well, so a later fade-out starts from this level.
            m_AudioSource[ ID ].volume = vol;
        }
    }
}
