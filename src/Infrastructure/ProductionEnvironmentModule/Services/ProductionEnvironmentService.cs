/*
 * A coroutine downloads a JSON config from the repository's file URL and picks the production URL
 * for the current client version on the current platform. It stores that URL back in the
 * repository and then signals success. Download errors are reported and retried by restarting the
 * coroutine. Parse and lookup failures are reported and fail at once. The retry counter lives on
 * the component and is only ever incremented, so it counts across every GetProdURL call on the
 * same instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BridaFen.Infrastructure.ProductionEnvironmentModule.Repositories;
using BridaFen.Infrastructure.ProductionEnvironmentModule.Models;
using Newtonsoft.Json;
using Zenject;
using BridaFen.Infrastructure.ErrorReporter.Services;

namespace BridaFen.Infrastructure.ProductionEnvironmentModule.Services
{
    public class ProductionEnvironmentService : MonoBehaviour
    {
        [Inject] private IErrorReporterService _errorReporterService;
        [Inject] private IProductionEnvironmentRepository _productionEnvironmentRepository;
        
        private int prodGetURLRetries = 0;
       
        public ProductionEnvironmentService()
        {
        }

        public IEnumerator GetProdURL(Action onSucessCallback, Action onErrorCallback)
        {
            string jsonFileURL = _productionEnvironmentRepository.GetProductionFileURL();
            WWW www = new WWW(jsonFileURL);
            // Yielding the WWW suspends the coroutine until the download completes, so the error
            // and text checks below see the finished request.
            yield return www;

            if (www.error != null)
            {
                string errorMessage = string.Format("ProductionEnvironmentService: Could not download client url config, error: {0}. URL: {1}, retry #{2}, ", www.error, jsonFileURL, prodGetURLRetries);
                _errorReporterService.ReportMessage(errorMessage);
                
                ProcessError(www.error, onSucessCallback, onErrorCallback);
                yield break;
            }
            
            // Malformed JSON makes JsonConvert throw rather than return null, which ends the
            // coroutine without calling either callback.
            ClientUrlConfig urlConfig = JsonConvert.DeserializeObject<ClientUrlConfig>(www.text);

            if (urlConfig == null)
            {
                string errorMessage = "ProductionEnvironmentService.GetProdURL: Could not deserialize json file";
                _errorReporterService.ReportMessage(errorMessage);
                onErrorCallback();
                yield break;
            }

            string prodUrl = GetProductionURL(urlConfig);

            if (string.IsNullOrEmpty(prodUrl))
            {
                string errorMessage = string.Format("ProductionEnvironmentService.GetProdURL: URL not found for client version: {0}", GetClientVersion());
                _errorReporterService.ReportMessage(errorMessage);
                onErrorCallback();

                yield break;
            }

            _productionEnvironmentRepository.SetProductionURL(prodUrl);

            // Success is signalled at the end of the frame, after the URL has been stored.
            yield return new WaitForEndOfFrame();

            onSucessCallback();
            yield break;
        }

        private void ProcessError(string error, Action onSucessCallback, Action onErrorCallback)
        {
            // The counter starts at 0, so one failed attempt plus three retries gives four
            // downloads in all before onErrorCallback runs. Each failed attempt is reported before
            // this check.
            if (prodGetURLRetries < 3)
            {
                prodGetURLRetries = prodGetURLRetries + 1;
                // The retry starts as a new coroutine on this component and receives the same
                // callbacks, so the caller's original coroutine has already ended.
                this.StartCoroutine(GetProdURL(onSucessCallback, onErrorCallback));
                return;

            }

            onErrorCallback();
        }

        private string GetProductionURL(ClientUrlConfig urlConfig)
        {

            // GetClientURL chooses the Android or iOS dictionary at compile time.
            Dictionary<string, string> clientVersionUrl = urlConfig.GetClientURL();

            // An exact client-version key wins; otherwise the "default" entry is used. A missing
            // "default" key gives null, and a null platform dictionary throws
            // before that.
            if (!clientVersionUrl.ContainsKey(GetClientVersion()))
            {
                return clientVersionUrl.ContainsKey(ClientUrlConfig.DEFAULT) ? clientVersionUrl[ClientUrlConfig.DEFAULT] : null;
            }

            return clientVersionUrl[GetClientVersion()];
        }

        

        private string GetClientVersion()
        {
            return _productionEnvironmentRepository.GetClientVersion();
        }


    }
}
