// Stand-in for the Unity engine's downloads and textures. There is no network: an address is
// answered from the file www/<host>/<path> (a path ending in / reads <path>index) under the folder
// named by GAME_WWW, by default the www folder beside the program; a missing file fails with an
// error.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class WWW
	{
		readonly string url;
		readonly byte[] bytes = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			Uri uri = new Uri(url);
			string path = uri.AbsolutePath.TrimStart('/');
			if (path.Length == 0 || path.EndsWith("/")) path += "index";
			string root = Environment.GetEnvironmentVariable("GAME_WWW") ?? Path.Combine(AppContext.BaseDirectory, "www");
			string file = Path.Combine(root, uri.Host, path);
			if (File.Exists(file)) bytes = File.ReadAllBytes(file);
			else error = "404 Not Found";
			Debug.Log("[www] " + url + (error == null ? "" : " (not found)"));
		}

		// null unless the download failed
		public string error { get; private set; }

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false) { name = url };
				texture.LoadImage(bytes);
				return texture;
			}
		}
	}

	public class Texture2D : Object
	{
		byte[] data = new byte[0];

		public int width { get; private set; }

		public int height { get; private set; }

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			name = "texture";
		}

		// Keeps the image's bytes and reads its size from the PNG header.
		public bool LoadImage(byte[] data)
		{
			this.data = data;
			if (data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			return true;
		}

		public byte[] EncodeToPNG() { return data; }

		public byte[] EncodeToJPG() { return data; }
	}
}
