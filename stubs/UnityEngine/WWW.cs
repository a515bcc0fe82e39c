// Stand-in for the Unity engine (not the engine itself): a download with .NET's own HTTP client.
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;
		public string url;

		public WWW(string url)
		{
			this.url = url;
			download = client.GetByteArrayAsync(url);
		}

		internal bool isDone { get { return download.IsCompleted; } }
		public Texture2D texture
		{
			get { return new Texture2D { name = url, data = download.IsCompletedSuccessfully ? download.Result : null }; }
		}
	}
}
