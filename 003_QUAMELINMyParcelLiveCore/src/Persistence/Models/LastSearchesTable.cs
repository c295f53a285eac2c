/*
 * SQLite row recording one searched id and when it was added; Id is the primary key, so an id
 * appears once.
 */
using System;
using QUAMELIN.MyParcelLive.Core.Application.Models;
using SQLite;

namespace QUAMELIN.MyParcelLive.Core.Persistence.Models
{
    [Table("LastSearchesTable")]
    public class LastSearchesTable
    {
        public LastSearchesTable()
        {
        }

        public LastSearchesTable(string id)
        {
            Id = id;
            // Local time, unlike AutoMatchTable, which stamps UTC.
            AddedOn = DateTime.Now;
        }

        [PrimaryKey]
        public string Id { get; set; }
        public DateTime AddedOn { get; set; }
    }
}
