/*
 * Copies a user response's id, name, token and session id into a domain User, and rejects a null
 * response with ArgumentNullException.
 */
using Domain.Mapper;
using Assets.Scripts.Domain.Model;
using System;
using Data.Model.Responses;

namespace Assets.Scripts.Data.Mapper
{
    public class UserMapper : IMapper<UserResponse, User>
    {
        public User Map(UserResponse userResponse)
        {
            if (userResponse == null)
            {
                throw new ArgumentNullException("userResponse");
            }

            return new User(userResponse.userId, userResponse.username, userResponse.token,userResponse.sessionId);
        }
    }
}
