/*
 * Exception type for document processing failures; it adds only a default message to
 * RenvirelException.
 */
using System;

namespace Renvirel.Document
{
    class DocumentException:RenvirelException
    {
		private string errorCode = "01"; 

		public DocumentException()
            : base("Document processing error.")
        {
        }

        public DocumentException(string message) : base(message)
        {
        }

        public DocumentException(string message, Exception inner)
            : base(message, inner)
        {
        }
	}
}
