using fenlarix.shared.Entities;

namespace fenlarix.shared.ui.Models
{
    /// <summary>
    /// What the Evaluation template shows: the event and the evaluation with its groups and questions.
    /// </summary>
    public class EvaluateViewModel
    {
        public EventView _event { get; set; }
        public EvaluateView _evaluateView { get; set; }
    }
}
