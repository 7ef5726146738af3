/*
 * Picks NNTP host names that alternate between the EU and US regions. SelectNntpHost reads the
 * current host's suffix and builds a host for the other region. BuildNntpHost appends that
 * region's suffix to a random prefix from StringSlicer.
 */
using System;
using System.Windows.Forms;

namespace Nntp {
    class NntpHostResolver
    {
        public static string SelectRegionHost(string region) {
            string host = "us.norrinia.example";
            
            // Only the exact EU name keeps the US default; any other input, including the US name,
            // returns the EU name.
            if(!region.Equals("eu.norrinia.example"))
                host = "eu.norrinia.example";
				
            return host;
        }// end method SelectRegionHost

        public static string SelectNntpHost(string current) {
            
            string host;

            
            // A host with the EU suffix yields a new US host; any other host, even an empty
            // string, yields a new EU host.
            if (!current.EndsWith(".eu.nntp.norrinia.example")) 
                host = ((string) BuildNntpHostObject("eu.norrinia.example"));
            else 
                host = BuildNntpHost( "us.norrinia.example");

            return host;

        }// end method SelectNntpHost

        public static string BuildNntpHost(string region) {
            string host;

            // Any region except the exact US name gets the EU suffix.
            if (!region.Equals("us.norrinia.example"))
                region = ".eu.nntp.norrinia.example";
            else 
                region = ".us.nntp.norrinia.example";
            
            // The host is a random prefix from StringSlicer followed by the region suffix.
            host = (string) ConcatStrings(App.PasswordGeneration.StringSlicer.GenerateRandomString(6, 8), region);

            return host;

        }// end method BuildNntpHost

        internal static object BuildNntpHostObject(object region) {
            return BuildNntpHost((string) region);
        }// end method BuildNntpHostObject

        internal static object ConcatStrings(object first, object second) {
            return string.Concat((string) first, (string) second);
        }// end method ConcatStrings
    }
}
