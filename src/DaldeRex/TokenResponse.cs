/*
 * Holds the five string fields of an access-token response, each exposed through a plain get/set
 * property over a private field, with no checks or conversion.
 */
namespace DaldeRex
{
    // Additional Namespace(s)
    using System;

    internal class TokenResponse
    {
        // 'access_token' Variable Declaration
        private String accessToken;

        // 'token_type' Variable Declaration
        private String tokenType;

        // 'expires_in' Variable Declaration
        private String expireIn;

        // 'scope' Variable Declaration
        private String scope;

        // 'jti' Variable Declaration
        private String jti;

        // Properties
        public String access_token
        {
            get { return accessToken; }
            set { accessToken = value; }
        }

        public String token_type
        {
            get { return tokenType; }
            set { tokenType = value; }
        }

        /// <summary>
        /// expires_in is kept as a string, so a caller must parse it before using it as a number of
        /// time units.
        /// </summary>
        public String expires_in
        {
            get { return expireIn; }
            set { expireIn = value; }

        }

        public String Scope
        {
            get { return scope; }
            set { scope = value; }
        }

        public String Jti
        {
            get
            {
                return jti;
            }

            set
            {
                jti = value;
            }
        }

    }
}
