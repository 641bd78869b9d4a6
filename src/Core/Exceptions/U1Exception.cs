/*
 * Base exception that carries a title and a detail for error responses, with a fixed 400 status.
 * When Title or Detail is unset, it falls back to a default title or to the exception message.
 */
using System;
using Microsoft.AspNetCore.Http;

namespace EVSANO.Core.Exceptions
{
    public class U1Exception : Exception
    {
        private string _title;
        private string _detail;

        public U1Exception(string message) : base(message)
        {
        }

        public string Title
        {
            get { return _title ?? "Ошибка"; }
            set { _title = value; }
        }

        public string Detail
        {
            get { return _detail ?? Message; }
            set { _detail = value; }
        }

        public int GetHttpStatusCode()
        {
            // The result is always 400, and the method is not virtual, so subclasses cannot change
            // it.
            return StatusCodes.Status400BadRequest;
        }
    }
}
