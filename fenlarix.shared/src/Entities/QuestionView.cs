/*
 * Maps a question row of the "Questions" table, owned by a group through FK_Group.
 */
using System;
using System.Collections.Generic;
using SQLiteNetExtensions.Attributes;
using SQLite.Net.Attributes;
using Newtonsoft.Json;
using fenlarix.shared.BusinessLayer.Contracts;

namespace fenlarix.shared.Entities
{

    [Table("Questions")]
    public class QuestionView : IBusinessEntity
    {
        [PrimaryKey]
        public Guid id { get; set; }
        /// <summary>
        /// Type is a plain int here, while AnswerView stores a QuestionType.
        /// </summary>
        public int Type { get; set; }
        public String Text { get; set; }
        public int Range_Minimum { get; set; }
        public int Range_Maximum { get; set; }
        public string Range_Minimum_Text { get; set; }
        public string Range_Maximum_Text { get; set; }

        /// <summary>
        /// Choice items link back through their FK_Question. CascadeOperation.All makes the
        /// SQLiteNetExtensions WithChildren calls insert, read and delete them together with the
        /// question.
        /// </summary>
        [OneToMany(CascadeOperations = CascadeOperation.All)]
        public List<ChoiceItemView> Choice_Items { get; set; }

        [ForeignKey(typeof(GroupView))]
        public Guid FK_Group { get; set; }
        public bool Choice_Multiple { get; set; }
    }
}
