/*
 * Keeps chat channels in the local store and finds them by name, partner id or invitation flag.
 * Every lookup loads the full channel list through GetChannelList, which turns a null result into
 * an empty list, and filters it in memory; writes go through InsertOrReplace with children. New
 * channels start with an empty last message and the reference date as last timestamp.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using fenlarix.shared.Entities;

namespace fenlarix.shared.DataAccessLayer
{
    class ChatChannelAccess : Access
    {
        internal async Task<ChatChannelView> GetOrCreateInvitationChannel(string channelName)
        {
            // If no invitation channel is stored, one is created and stored, so later calls return
            // the stored one with its stored name and channelName is then not used.
            ChatChannelView channel = await GetChannel(arg => arg.IsInvitationChannel);

            if (channel == null)
            {
                channel = new ChatChannelView();
                channel.ChannelName = channelName;
                channel.LastMessage = "";
                channel.LastTimestamp = SharedLayerConstants.UnixReferenceDate;
                channel.IsInvitationChannel = true;
                await InsertOrReplace(channel);
            }

            return channel;
        }

        /// <summary>
        /// The partner id set here is what GetChannel(Guid) and UpdateLastMessage match on later.
        /// </summary>
        internal async Task<ChatChannelView> CreateChannel(string channelName, Guid chatPartnerId, string chatPartnerName)
        {
            ChatChannelView channel = new ChatChannelView();
            channel.ChannelName = channelName;
            channel.FK_ChatPartner = chatPartnerId;
            channel.ChatPartnerName = chatPartnerName;
            channel.LastMessage = "";
            channel.LastTimestamp = SharedLayerConstants.UnixReferenceDate;

            await InsertOrReplace(channel);
            return channel;
        }

        internal async Task UpdateLastMessage(Guid chatPartnerId, string message)
        {
            // Requires a stored channel for this partner, as made by CreateChannel; GetChannel
            // yields null otherwise. Only LastMessage changes, LastTimestamp stays as it was.
            ChatChannelView channel = await GetChannel(chatPartnerId);
            channel.LastMessage = message;
            await InsertOrReplace(channel);
        }

        internal async Task<ChatChannelView> GetChannel(string channelName)
        {
            List<ChatChannelView> channelViews = await GetChannelList();
            return channelViews.FirstOrDefault(arg => arg.ChannelName == channelName);
        }

        internal async Task<ChatChannelView> GetChannel(Guid partnerId)
        {
            List<ChatChannelView> channelViews = await GetChannelList();
            return channelViews.FirstOrDefault(arg => arg.FK_ChatPartner == partnerId);
        }

        private async Task<ChatChannelView> GetChannel(Func<ChatChannelView, bool> comparer)
        {
            List<ChatChannelView> channelViews = await GetChannelList();
            // The predicate runs against each loaded channel in turn, and the first match in the
            // order the store returned wins.
            return channelViews.FirstOrDefault(arg => comparer.Invoke(arg));
        }

        internal async Task<List<ChatChannelView>> GetChannelList()
        {
            List<ChatChannelView> channels = await _sqLiteImplementation.GetAllData<ChatChannelView>();
            if (channels == null)
            {
                return new List<ChatChannelView>();
            }
            else
            {
                return channels;
            }
        }

        internal async Task InsertOrReplace(List<ChatChannelView> channels)
        {
            // Null or empty lists are skipped, so no store call is made for them.
            if (channels != null && channels.Any())
            {
                await _sqLiteImplementation.InsertOrReplaceAllWithChildren(channels);
            }
        }

        internal async Task InsertOrReplace(ChatChannelView channel)
        {
            if (channel != null)
            {
                await _sqLiteImplementation.InsertOrReplaceWithChildren(channel);
            }
        }

        internal async Task<bool> DeleteChannel(ChatChannelView channel)
        {
            await _sqLiteImplementation.DeleteSingleObject(channel);
            return true;
        }

        internal async Task DeleteAll()
        {
            // Deletes by loading every channel and passing the list on, even when it is empty.
            List<ChatChannelView> channels = await GetChannelList();
            await _sqLiteImplementation.DeleteListOfData(channels);
        }


    }
}
