/*
 * Collects the targeting for an ad request in one AdRequest that only its nested Builder can
 * create. Each Builder call changes that one object and returns the builder for chaining, and
 * Build hands out the same object.
 */
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The targeting sent with an ad request; made with its Builder.
    /// </summary>
    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        internal readonly List<string> testDevices = new List<string>();
        internal readonly List<string> keywords = new List<string>();
        internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();
        internal Gender gender;
        /// <summary>
        /// birthday and childDirected stay null until set, so an unset value is told apart from
        /// false or from any date; gender stays at its enum default.
        /// </summary>
        internal DateTime? birthday;
        internal bool? childDirected;

        private AdRequest()
        {
        }

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddTestDevice(string deviceId)
            {
                request.testDevices.Add(deviceId);
                return this;
            }

            public Builder AddKeyword(string keyword)
            {
                request.keywords.Add(keyword);
                return this;
            }

            public Builder SetGender(Gender gender)
            {
                request.gender = gender;
                return this;
            }

            public Builder SetBirthday(DateTime birthday)
            {
                request.birthday = birthday;
                return this;
            }

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment)
            {
                request.childDirected = tagForChildDirectedTreatment;
                return this;
            }

            public Builder AddExtra(string key, string value)
            {
                // A repeated key overwrites its earlier value, while test devices and keywords
                // keep every duplicate in order.
                request.extras[key] = value;
                return this;
            }

            public AdRequest Build()
            {
                // Returns the builder's own request, not a copy. Later builder calls still change
                // a request already built, and a second Build gives the same object.
                return request;
            }
        }
    }
}
