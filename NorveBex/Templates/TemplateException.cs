/*
 * Defines exceptions for template errors that keep the path of the template involved. The
 * missing-resource variant also keeps the resource key and file name, and builds its message from
 * all three.
 */
using System;
using NorveBex.Core;

namespace NorveBex.Templates
{
	public class TemplateException : NorveBexException
	{
		private readonly string m_templatePath;

		public string TemplatePath
		{
			get
			{
				return m_templatePath;
			}
		}

		/// <summary>
		/// Passes a null inner exception.
		/// </summary>
		public TemplateException(string message, string templatePath) : 
			this(message, templatePath, null)
		{
		}

		public TemplateException(string message, string templatePath, Exception innerException) :
			base(message, innerException)
		{
			m_templatePath = templatePath;
		}
	}

	public class MissingResourceItemException : TemplateException
	{
		private readonly string m_resourceItem;
		private readonly string m_resourceFileName;

		public string ResourceItem
		{
			get
			{
				return m_resourceItem;
			}
		}

		public string ResourceFileName
		{
			get
			{
				return m_resourceFileName;
			}
		}

		/// <summary>
		/// In the message, {0} is a newline. For example, item "Title", file "en" and path "a.tpl"
		/// give 'Missing resource string "Title" in lang resource "en"', followed by 'Template:
		/// a.tpl' on its own line.
		/// </summary>
		public MissingResourceItemException(string resourceItem, string resourceFileName, string templatePath) :
			base(String.Format("Missing resource string \"{1}\" in lang resource \"{2}\"{0}Template: {3}", Environment.NewLine, resourceItem, resourceFileName, templatePath), templatePath)
		{
			m_resourceItem = resourceItem;
			m_resourceFileName = resourceFileName;
		}
	}
}
