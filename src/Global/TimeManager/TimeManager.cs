/*
 * Gives the local system time from DateTime.Now, not UTC.
 */
using System;
using UnityEngine;

namespace Brarorix.Concept.Global.TimeManager
{
    public class TimeManager : MonoBehaviour, ITimeManager
    {
        public DateTime GetCurrentDateTime()
        {
            return DateTime.Now;
        }
    }
}
