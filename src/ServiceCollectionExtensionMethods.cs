/*
 * Registers the storage client for dependency injection. It adds a single options instance and a
 * single OnlineStorageWeb shared as IOnlineStorage. It also adds a named HTTP client that sends
 * the process's default credentials.
 */
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;

namespace OnlineStorage
{
    public static class ServiceCollectionExtensionMethods
    {
        public static IServiceCollection AddOnlineStorage(this IServiceCollection services, string applicationName, string apiUrl, JsonSerializerOptions? jsonOptions = null, bool usePreAuth = false)
        {
            var storageOptions = new OnlineStorageOptions() { ApplicationName = applicationName, Url = apiUrl, JsonOptions = jsonOptions };

            services.AddSingleton(storageOptions);

            services.AddSingleton<IOnlineStorage, OnlineStorageWeb>();

            // With usePreAuth set, credentials also go out on later requests without waiting for a
            // challenge.
            services.AddHttpClient("OnlineStorageWeb").ConfigurePrimaryHttpMessageHandler(() => new HttpClientHandler() { UseDefaultCredentials = true, PreAuthenticate = usePreAuth });

            return services;
        }
    }
}
