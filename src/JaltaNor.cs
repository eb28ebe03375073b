// The namespaces that Ads_AppLovin.cs imports; nothing of them is used.
namespace JaltaNor.Enums { }
namespace JaltaNor.Interfaces { }
