/*
 * Binds the error reporter repository and service, each as one shared instance, so every consumer
 * in the container reports through the same objects.
 */
using BridaFen.Infrastructure.ErrorReporter.Repositories;
using BridaFen.Infrastructure.ErrorReporter.Services;
using Zenject;

public class ErrorReporterModuleInstaller : MonoInstaller {
  public override void InstallBindings() {
    Container.Bind<IErrorReporterRepository>().ToSingle<ErrorReporterRepository>();
    Container.Bind<IErrorReporterService>().ToSingle<ErrorReporterService>();
  }
}
