/*
 * Maps one selectable choice text of the "ChoiceItems" table, owned by a question through
 * FK_Question.
 */
using System;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.BusinessLayer.Contracts;

namespace fenlarix.shared.Entities
{
    [Table("ChoiceItems")]
    public class ChoiceItemView : IBusinessEntity
    {
        [PrimaryKey]
        public Guid id { get; set; }
        public string Text { get; set; }
        [ForeignKey(typeof(QuestionView))]
        public Guid FK_Question { get; set; }
    }
}
