namespace fenlarix.shared.ui
{
    #line hidden
    using System;
    using System.IO;
    
    /// <summary>
    /// Helpers the preprocessed Razor templates call: literal text goes out as is, values are
    /// HTML-encoded.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public abstract class TemplateBase
    {
        // The writer of the running Generate call; partial templates render into it.
        protected TextWriter __razor_writer;
        
        public string GenerateString()
        {
            using (var writer = new StringWriter())
            {
                Generate(writer);
                return writer.ToString();
            }
        }
        
        public void Generate(TextWriter writer)
        {
            __razor_writer = writer;
            Execute();
            __razor_writer = null;
        }
        
        public abstract void Execute();
        
        protected void WriteLiteral(string value)
        {
            __razor_writer.Write(value);
        }
        
        protected void Write(object value)
        {
            __razor_writer.Write(System.Net.WebUtility.HtmlEncode(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture)));
        }
        
        /// <summary>
        /// Each value is (prefix, value, isLiteral); literal parts go out unencoded.
        /// </summary>
        protected void WriteAttribute(string name, string prefix, string suffix, params Tuple<string, object, bool>[] values)
        {
            WriteLiteral(prefix);
            foreach (var value in values)
            {
                WriteLiteral(value.Item1);
                if (value.Item3)
                    WriteLiteral(Convert.ToString(value.Item2, System.Globalization.CultureInfo.InvariantCulture));
                else
                    Write(value.Item2);
            }
            WriteLiteral(suffix);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public abstract class AgendaViewBase : TemplateBase
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public abstract class _display_QuestionChoiceBase : TemplateBase
    {
    }
}
