/*
 * Keeps the last mission's start time and ordinal; unlike the current-mission store, both getters
 * return plain values with no absent case.
 */
namespace Mission.Domain
{
    using System;

    public interface ILastMissionRepository
    {
        void StoreStartTime(DateTime dateTime);
        DateTime GetStartTime();
        void StoreOrdinal(int ordinal);
        int GetOrdinal();
    }
}
