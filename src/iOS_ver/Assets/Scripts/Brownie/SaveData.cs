/*
 * Persists game data through PlayerPrefs for components registered under string keys. Each
 * registered ISaveLoad is handed this object and writes or reads values through set and get, which
 * store them under prefix_key names. Every registered item is saved when the app pauses or quits,
 * and PlayerPrefs.Save then flushes all values to storage.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class SaveData : SingletonMonoBehaviour<SaveData>
{
    [Serializable]
    class SaveDataDictionary : Dictionary<string, ISaveLoad> { }

    private SaveDataDictionary mSaveDatas;

    public void addRegister(string iKey, ISaveLoad iSaveLoad)
    {
        // A duplicate key is logged and ignored, so the first registration is kept.
        if (mSaveDatas.ContainsKey(iKey))
        {
            Debug.Log("Add Resigiter Key["+iKey+"] is already exists.");
            return;
        }
        mSaveDatas.Add(iKey, iSaveLoad);
    }

    private void load()
    {
        foreach (ISaveLoad save in mSaveDatas.Values)
        {
            save.load(this);
        }
    }

    public void removeRegister(string iKey)
    {
        if (!mSaveDatas.ContainsKey(iKey))
        {
            Debug.Log("Remove Register Key["+iKey+"] is not found.");
            return;
        }
        mSaveDatas.Remove(iKey);
    }

    public void reset()
    {
        // Guarded because mSaveDatas exists only after Initialize; besides clearing the registry,
        // reset wipes every PlayerPrefs key, not only registered ones.
        if(mSaveDatas != null)
        {
            mSaveDatas.Clear();
        }
        PlayerPrefs.DeleteAll();
    }

    public void save()
    {
        foreach (ISaveLoad save in mSaveDatas.Values)
        {
            save.save(this);
        }
        PlayerPrefs.Save();
    }
    
    public void load(string iKey)
    {
        if (!mSaveDatas.ContainsKey(iKey))
        {
            return;
        }
        mSaveDatas[iKey].load(this);
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Saves only when the app pauses, not when it resumes.
        if (pauseStatus)
        {
            save();
        }
    }

    void OnApplicationQuit()
    {
        save();
    }

    public void set(string iPrefix, string iKey, int iValue)
    {
        PlayerPrefs.SetInt(Combine(iPrefix, iKey), iValue);
    }

    public void set(string iPrefix, string iKey, float iValue)
    {
        PlayerPrefs.SetFloat(Combine(iPrefix, iKey), iValue);
    }

    public void set(string iPrefix, string iKey, string iValue)
    {
        PlayerPrefs.SetString(Combine(iPrefix, iKey), iValue);
    }

    /// <summary>
    /// Stored as the int 1 or 0 under the same combined key.
    /// </summary>
    public void set(string iPrefix, string iKey, bool iValue)
    {
        set(iPrefix, iKey, iValue ? 1 : 0);
    }

    public int get(string iPrefix, string iKey, int iDefault)
    {
        return PlayerPrefs.GetInt(Combine(iPrefix, iKey), iDefault);
    }

    public float get(string iPrefix, string iKey, float iDefault)
    {
        return PlayerPrefs.GetFloat(Combine(iPrefix, iKey), iDefault);
    }

    public string get(string iPrefix, string iKey, string iDefault)
    {
        return PlayerPrefs.GetString(Combine(iPrefix, iKey), iDefault);
    }

    public bool get(string iPrefix, string iKey, bool iDefault)
    {
        // The default is encoded the same way, so a missing key with default true reads 1 and
        // returns true; any stored value other than 1 reads false.
        return get(iPrefix, iKey, iDefault ? 1 : 0) == 1;
    }

    protected override void Initialize()
    {
        mSaveDatas = new SaveDataDictionary();
        mSaveDatas.Clear();
    }

    private string Combine(string iPrefix, string iKey)
    {
        // For prefix "player" and key "score", the PlayerPrefs key is "player_score".
        return  iPrefix + "_" + iKey;
    }
}
