// Stand-in for the Facebook SDK (FB). There is no network: Init and Login call straight back and
// Login signs in; API posts nowhere and answers with a text naming the query and the form's fields.
using System;
using System.Linq;
using UnityEngine;

namespace Facebook {
	public enum HttpMethod { POST }
}

public class FBResult {
	public string Text;
	public string Error;
}

public static class FB {
	public static bool IsLoggedIn { get; private set; }

	public static void Init(Action onInitComplete, Action<bool> onHideUnity) {
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback) {
		IsLoggedIn = true;
		callback(new FBResult { Text = "logged in: " + scope });
	}

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm formData) {
		callback(new FBResult { Text = method + " " + query + ": " + string.Join(", ", formData.fields.Keys) });
	}

	public static void Logout() {
		IsLoggedIn = false;
	}
}
