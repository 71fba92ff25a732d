/*
 * Maps each row of the SQLite table TestVotes to an entity keyed by a Guid id that carries one
 * Text value.
 */
using System;
using fenlarix.shared;
using fenlarix.shared.BusinessLayer.Contracts;
using SQLite.Net.Attributes;

namespace EvbeNo.Areas.api.Models
{
    [Table("TestVotes")]
	public class TextVotingView : IBusinessEntity
    {
        #region IBusinessEntity

        [PrimaryKey]
        public Guid id { get; set; }
        #endregion

        public string Text { get; set; }
       
    }
}
