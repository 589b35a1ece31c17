/*
 * Names one breakout session and lists its invitees as strings, and each is omitted from output
 * while null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JalvoNo
{
    [DataContract]
    [Serializable]
    public class WebExBreakoutSessionObject
    {
        public WebExBreakoutSessionObject()
        {

        }

        [DataMember(Name = @"name", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Null until assigned, and an assigned empty list is still written.
        /// </summary>
        [DataMember(Name = @"invitees", EmitDefaultValue = false)]
        public List<string> Invitees { get; set; }

    }
}
