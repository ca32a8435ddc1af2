using System;
using System.IO;
using System.Net;
using System.Text;

namespace MonoWebControl
{
	public enum HttpVerb
	{
		POST
	}

	/// <summary>
	/// Sends one request with the given verb to endPoint + parameters, data as its JSON body.
	/// A refused connection or a failing status throws a WebException.
	/// </summary>
	public class RestClient
	{
		readonly string endPoint;
		readonly HttpVerb method;
		readonly string postData;

		public RestClient (string endPoint, HttpVerb method, string postData)
		{
			this.endPoint = endPoint;
			this.method = method;
			this.postData = postData;
		}

		public string api (string parameters)
		{
			var request = (HttpWebRequest)WebRequest.Create (endPoint + parameters);
			request.Method = method.ToString ();
			request.ContentType = "application/json";
			var bytes = Encoding.UTF8.GetBytes (postData);
			request.ContentLength = bytes.Length;
			using (var stream = request.GetRequestStream ())
				stream.Write (bytes, 0, bytes.Length);
			using (var response = (HttpWebResponse)request.GetResponse ())
			using (var reader = new StreamReader (response.GetResponseStream ()))
				return reader.ReadToEnd ();
		}
	}
}
