/*
 * Serializable holder of an integer Id and a Name; ManagementDataBase keeps a list of them.
 */
using System;

namespace ManagementBase.Data
{
    [Serializable]
    public class Betrieb
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
