/*
 * Contract for objects that write their state to, and read it back from, a SaveData.
 */
using UnityEngine;

public interface ISaveLoad
{
    void load(SaveData iSaveData);

    void save(SaveData iSaveData);
}
