/*
 * SQLite row for the Monitors table recording a server snapshot: free-text ServerInfo, memory
 * usage as a double and the current request count.
 */
using System;
using SQLite.Net.Attributes;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLiteNetExtensions.Attributes;

namespace fenlarix.shared.Entities
{
	[Table("Monitors")]
    public class Monitor : IBusinessEntity
    {
		[PrimaryKey]
		public Guid id {
			get;
			set;
		}
		public string ServerInfo { get; set; }
		public double MemoryUsage { get; set; }
		public int CurrentRequestCount { get; set; }
    }
}
