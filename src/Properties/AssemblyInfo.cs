// The log4net configuration ships beside the program and is read when the first logger is created.
[assembly: log4net.Config.XmlConfigurator(ConfigFile = "log4net.config")]
