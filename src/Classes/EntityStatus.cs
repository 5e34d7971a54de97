/*
 * Serializable lifecycle states for stored entities, with Deleted numbered zero.
 */
using System;

namespace OutlookAddIn3.Classes
{
    [Serializable]
    public enum EntityStatus
    {
        Deleted = 0,
        Active = 1,
        InActive = 2
    }
}
