namespace fenlarix.shared.ui.Views.Evaluation
{
    #line hidden
    using System;
    using System.Linq;
    
    using fenlarix.shared;
    using fenlarix.shared.ui.Models;
    using fenlarix.shared.Entities;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class Evaluation : fenlarix.shared.ui.TemplateBase
    {
public EvaluateViewModel Model { get; set; }
public override void Execute()
{
 var german = AppThemeProperties.CurrentConference.Language == EventLanguage.German; 

WriteLiteral("<style");

WriteLiteral(" type=\"text/css\"");

WriteLiteral(">\n\t#alertModal { display: none; position: fixed; left: 10%; right: 10%; top: 30%; padding: 20px; z-index: 1000; background: #ffffff; border: 1px solid #888888; }\n</style>\n<div");

WriteLiteral(" class=\"evaluation\"");

WriteLiteral(">\n\t<h3");

WriteLiteral(" class=\"T2\"");

WriteLiteral(">");

Write(Model._evaluateView.Title);

WriteLiteral("</h3>\n\t<form");

WriteLiteral(" id=\"evaluationForm\"");

WriteLiteral(" action=\"evaluation:formData\"");

WriteLiteral(" method=\"get\"");

WriteLiteral(" onsubmit=\"return submitEvaluation(this);\"");

WriteLiteral(">\n\t\t<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"evaluationId\"");

WriteAttribute("value", " value=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", Model._evaluateView.id.ToString(), false)});

WriteLiteral(" />\n\t\t<input");

WriteLiteral(" type=\"hidden\"");

WriteLiteral(" name=\"saveEvaluation\"");

WriteLiteral(" value=\"save\"");

WriteLiteral(" />\n");

if (Model._evaluateView.Groups != null)
{
    foreach (var group in Model._evaluateView.Groups)
    {

WriteLiteral("\t\t<h4");

WriteLiteral(" class=\"T2 groupTitle\"");

WriteLiteral(">");

Write(group.Text);

WriteLiteral("</h4>\n");

        if (group.Questions == null)
        {
            continue;
        }
        foreach (var question in group.Questions)
        {
            if (question.Type == (int)QuestionType.Choice)
            {
                new fenlarix.shared.ui._display_QuestionChoice { Model = question }.Generate(__razor_writer);

WriteLiteral("\n");

            }
            else if (question.Type == (int)QuestionType.Range)
            {

WriteLiteral("\t\t<div");

WriteLiteral(" class=\"list-group-item questionSection C3 T3\"");

WriteLiteral(" style=\"border: none; padding-bottom: 20px; margin-bottom: 10px;\"");

WriteLiteral(">\n\t\t\t<h4");

WriteLiteral(" class=\"T3\"");

WriteLiteral(">");

Write(question.Text);

WriteLiteral("</h4>\n\t\t\t<div");

WriteLiteral(" class=\"list-group-item-text T3\"");

WriteLiteral(">\n\t\t\t\t<span");

WriteLiteral(" class=\"sans-serif\"");

WriteLiteral(">");

Write(question.Range_Minimum_Text);

WriteLiteral("</span>\n");

                for (int value = question.Range_Minimum; value <= question.Range_Maximum; ++value)
                {

WriteLiteral("\t\t\t\t<label");

WriteLiteral(" class=\"radio-inline\"");

WriteLiteral("><input");

WriteLiteral(" type=\"radio\"");

WriteAttribute("name", " name=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", (object)"Range_", true), 
System.Tuple.Create<string, object, bool>("", (object)question.id.ToString("N"), false)});

WriteAttribute("value", " value=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", value, false)});

WriteLiteral("><span>");

Write(value);

WriteLiteral("</span></label>\n");

                }

WriteLiteral("\t\t\t\t<span");

WriteLiteral(" class=\"sans-serif\"");

WriteLiteral(">");

Write(question.Range_Maximum_Text);

WriteLiteral("</span>\n\t\t\t</div>\n\t\t</div>\n");

            }
            else if (question.Type == (int)QuestionType.Text)
            {

WriteLiteral("\t\t<div");

WriteLiteral(" class=\"list-group-item questionSection C3 T3\"");

WriteLiteral(" style=\"border: none; padding-bottom: 20px; margin-bottom: 10px;\"");

WriteLiteral(">\n\t\t\t<h4");

WriteLiteral(" class=\"T3\"");

WriteLiteral(">");

Write(question.Text);

WriteLiteral("</h4>\n\t\t\t<textarea");

WriteLiteral(" class=\"form-control\"");

WriteLiteral(" rows=\"4\"");

WriteAttribute("name", " name=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", (object)"Text_", true), 
System.Tuple.Create<string, object, bool>("", (object)question.id.ToString("N"), false)});

WriteLiteral("></textarea>\n\t\t</div>\n");

            }
        }
    }
}

WriteLiteral("\t\t<button");

WriteLiteral(" type=\"submit\"");

WriteLiteral(" class=\"btn C1 T1\"");

WriteLiteral(">");

Write(german ? "Absenden" : "Submit");

WriteLiteral("</button>\n\t</form>\n</div>\n<div");

WriteLiteral(" id=\"alertModal\"");

WriteLiteral(" class=\"C3 T3\"");

WriteAttribute("data-required", " data-required=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", (german ? "Bitte beantworten Sie alle Auswahl- und Bewertungsfragen." : "Please answer every choice and rating question."), false)});

WriteAttribute("data-saved", " data-saved=\"", "\"", new System.Tuple<string, object, bool>[]{
System.Tuple.Create<string, object, bool>("", StringConfig.evaluation_submitted_popup_message, false)});

WriteLiteral(">\n\t<p");

WriteLiteral(" id=\"alertModalText\"");

WriteLiteral("></p>\n\t<button");

WriteLiteral(" type=\"button\"");

WriteLiteral(" class=\"btn C1 T1\"");

WriteLiteral(" onclick=\"document.getElementById(\'alertModal\').style.display = \'none\';\"");

WriteLiteral(">OK</button>\n</div>\n<script");

WriteLiteral(" type=\"text/javascript\"");

WriteLiteral(@">
	// Shows the form's alert. Without a text it confirms the saved answers: the app calls alertModal() after saving.
	function alertModal(text) {
		var modal = document.getElementById('alertModal');
		document.getElementById('alertModalText').textContent = text || modal.getAttribute('data-saved');
		modal.style.display = 'block';
	}
	// Every choice and range question needs an answer; the answers go to the app as evaluation:formData?<query>.
	function submitEvaluation(form) {
		var inputs = form.querySelectorAll('input[type=checkbox], input[type=radio]');
		for (var i = 0; i < inputs.length; i++) {
			if (!form.querySelector('input[name=""' + inputs[i].name + '""]:checked')) {
				alertModal(document.getElementById('alertModal').getAttribute('data-required'));
				return false;
			}
		}
		window.location.href = 'evaluation:formData?' + new URLSearchParams(new FormData(form)).toString();
		return false;
	}
</script>
");

}
    }
}
