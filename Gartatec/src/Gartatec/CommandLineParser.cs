/*
 * Reads one optional string, --set-update-url or -s, from the command line into UpdateUrl.
 */
using System.CommandLine;
using System.CommandLine.Parsing;
using System.Linq;
using UTILS;


namespace GARTATEC
{
    class CommandLineParser
    {

        public string UpdateUrl { get; private set; }
        public CommandLineParser Parse(params string[] args)
        {

            // The default factory gives string.Empty. ApplicationController tests for that value
            // to decide whether to override the update URI.
            var urlOptions = new Option<string>(new[] { "--set-update-url", "-s" }, 
                                                () => string.Empty,
                                                "Does set the update url (from where the new Gartatec version is downloaded from). Has to be a valid http url");
            var rootCmd = new RootCommand("Starts a GARTATEC instance");
            rootCmd.Add(urlOptions);
            var pr= rootCmd.Parse(args);
            UpdateUrl = pr.GetValueForOption(urlOptions);
            return this;
        }


    }
}
