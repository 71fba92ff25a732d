namespace fenlarix.shared.ui
{
    #line hidden
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class _display_QuestionChoice : _display_QuestionChoiceBase
    {
        #line hidden
        #line 1 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
        public fenlarix.shared.Entities.QuestionView Model { get; set; }
        #line default
        #line hidden
        
        public override void Execute()
        {
            
            #line 3 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
  
    
            
            #line default
            #line hidden
WriteLiteral("<div");

WriteLiteral(" class=\"list-group-item questionSection C3 T3\"");

WriteLiteral(" style=\"border: none; padding-bottom: 20px; margin-bottom: 10px;\"");

WriteLiteral(">\n    <h4");

WriteLiteral(" class=\"T3\"");

WriteLiteral(">\n");

WriteLiteral("        ");

            
            #line 6 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
   Write(Model.Text);

            
            #line default
            #line hidden
WriteLiteral("\n    </h4>\n    <br />\n    <div");

WriteLiteral(" class=\"list-group-item-text T3\"");

WriteLiteral(">\n        <div");

WriteLiteral(" class=\"row\"");

WriteLiteral(">\n");

            
            #line 9 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
            
            
            #line default
            #line hidden
            
            #line 9 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
 if (Model.Choice_Items != null)
                {
                    foreach (var o in Model.Choice_Items)
                    {

            
            #line default
            #line hidden
WriteLiteral("                    <div");

WriteLiteral(" class=\"col-md-4 col-sm-4 col-xs-12\"");

WriteLiteral(">\n                        <label");

WriteLiteral(" class=\"checkbox\"");

WriteLiteral(">\n                            <input");

WriteLiteral(" type=\"checkbox\"");

WriteAttribute("name", " name=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)"Choice_", true), System.Tuple.Create<string, object, bool>("", (object)Model.id.ToString("N"), false)});

WriteAttribute("value", " value=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)o.id.ToString("N"), false)});

WriteLiteral("><span");

WriteLiteral(" class=\"sans-serif\"");

WriteLiteral(">");

            
            #line 14 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
                                                                   Write(o.Text);

            
            #line default
            #line hidden
WriteLiteral("</span>\n                        </label>\n                    </div>\n");

            
            #line 17 "D:\Dev\Projects\Fenlarix\fenlarix.shared\fenlarix.shared.ui\Views\ViewHelpers\_display_QuestionChoice.cshtml"
                    }
                }

            
            #line default
            #line hidden
WriteLiteral("        </div>\n    </div>\n</div>");

        }
    }
}
#pragma warning restore 1591
