// Stand-in for the local answers service that the server posts each round's answers to
// (http://localhost:57532/api/answer): it takes the form-encoded answer and prints it.
using System;
using System.IO;
using System.Net;
using System.Web;

namespace AnswerApi
{
    static class Program
    {
        static void Main()
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:57532/api/answer/");
            listener.Start();
            Console.WriteLine("Listening on http://localhost:57532/api/answer");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream))
                {
                    body = reader.ReadToEnd();
                }

                var answer = HttpUtility.ParseQueryString(body);
                Console.WriteLine(answer["UserName"] + " answered \"" + answer["AnswerText"] + "\" to \"" + answer["PromptText"] + "\" and got " + answer["Votes"] + " votes");

                context.Response.StatusCode = 200;
                context.Response.Close();
            }
        }
    }
}
