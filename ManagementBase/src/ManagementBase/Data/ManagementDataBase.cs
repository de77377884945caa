/*
 * Abstract serializable base that carries ErstelltAm and a list of Betrieb entries, which stays
 * null until assigned.
 */
using System;
using System.Collections.Generic;

namespace ManagementBase.Data
{
    [Serializable]
    public abstract class ManagementDataBase
    {
        public DateTime ErstelltAm { get; set; }
        public List<Betrieb> Betriebe { get; set; }
    }
}
