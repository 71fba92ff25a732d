/*
 * Maps one answer row of the "Answers" table, linked by Guid keys to a question and to an
 * evaluation result.
 */
using fenlarix.shared.BusinessLayer.Contracts;
using SQLite.Net.Attributes;
using System;
using System.Collections.Generic;
using SQLiteNetExtensions.Attributes;
using Newtonsoft.Json;

namespace fenlarix.shared.Entities
{
    [Table("Answers")]
    public class AnswerView : IBusinessEntity
    {
        [PrimaryKey]
        public Guid id { get; set; }

        [ForeignKey(typeof(QuestionView))]
        public Guid QuestionID { get; set; }

        [ForeignKey(typeof(EvaluateResultView))]
        public Guid FK_EvaluateResult { get; set; }

        public QuestionType Type { get; set; }
        public int AnswerRange { get; set; }
        public String AnswerText { get; set; }

        /// <summary>
        /// The list has no column of its own; SQLiteNetExtensions serializes it into
        /// AnswerChoicesBlobbed as text and restores it when children are read.
        /// </summary>
        [TextBlob("AnswerChoicesBlobbed")]
        public List<String> AnswerChoices { get; set; }
        public String AnswerChoicesBlobbed { get; set; }
    }
}
