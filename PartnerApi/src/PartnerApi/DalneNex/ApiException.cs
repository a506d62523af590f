/*
 * Defines two types of the partner API client: an exception that keeps a failed response's status,
 * body and headers, and a disposable wrapper around a downloaded file's stream that also owns the
 * response it came from.
 */
using System;
using System.Collections.Generic;

namespace PartnerApi.DalneNex
{
    /// <summary>A response whose status code is not a success, or whose body can't be read.</summary>
    public class ApiException : Exception
    {
        /// <summary>
        /// The status and body are appended to the message, so message "Error", status 404 and body
        /// "x" give "Error", a blank line, "Status: 404", then "Response: " with "x" on the next
        /// line.
        /// </summary>
        public ApiException(string message, int statusCode, string response, IReadOnlyDictionary<string, IEnumerable<string>> headers, Exception innerException)
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + response, innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public int StatusCode { get; }

        public string Response { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }
    }

    /// <summary>A downloaded file: its status, headers and body stream.</summary>
    public class FileResponse : IDisposable
    {
        private readonly IDisposable _response;

        public FileResponse(int statusCode, IReadOnlyDictionary<string, IEnumerable<string>> headers, System.IO.Stream stream, IDisposable response)
        {
            StatusCode = statusCode;
            Headers = headers;
            Stream = stream;
            _response = response;
        }

        public int StatusCode { get; }

        public IReadOnlyDictionary<string, IEnumerable<string>> Headers { get; }

        public System.IO.Stream Stream { get; }

        public void Dispose()
        {
            // Disposes the stream before the response that produced it; either may be null and is
            // then skipped.
            Stream?.Dispose();
            _response?.Dispose();
        }
    }
}
