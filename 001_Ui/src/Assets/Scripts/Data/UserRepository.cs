/*
 * Keeps the signed-in user in memory and sends profile updates through the REST client, mapping
 * the server's user response back into a domain User. store must be called before
 * UpdateUserProfile, because that method reads the stored user's id and session id.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Data.Mapper;
using Assets.Scripts.Domain.Model;
using Assets.Scripts.Domain.Repository;
using Data.Model.Requests;
using UniRx;

namespace Assets.Scripts.Data
{
    public class UserRepository : IUserRepository
    {
        private readonly ITurboRestClient _turboRestClient;
        private readonly UserMapper _userMapper;
        private User _user;

        public UserRepository(ITurboRestClient turboRestClient, UserMapper userMapper)
        {
            _turboRestClient = turboRestClient;
            _userMapper = userMapper;
        }

        public void store(User user)
        {
            _user = user;
        }
        
        public User Get()
        {
            return _user;
        }

        public IObservable<User> UpdateUserProfile(string username, int age, string gender)
        {
            var request = new UpdateUserProfileRequest
            {
                username = username,
                age = age,
                gender = gender
            };
            // Each response is mapped through UserMapper and emitted to the subscriber. The stored
            // user is not replaced by the mapped one.
            return _turboRestClient.UpdateUserProfile(_user.UserId, _user.SessionId, request).Select(OnReceiveSuccess);
        }
        
        private User OnReceiveSuccess(global::Data.Model.Responses.UserResponse userResponse)
        {
            return _userMapper.Map(userResponse);
        }
    }
}
