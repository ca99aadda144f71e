/*
 * Builds a fixed in-code table that maps each sound identifier to its playback configuration, and
 * answers lookups from it. The constructor fills the table once and then keeps a read-only
 * snapshot of its values for callers that want every entry. Both views are built eagerly and the
 * class never changes them afterwards, so it holds no mutable state after construction. Get
 * answers single lookups by identifier and GetAll hands out the snapshot. LoadSoundConfigs is the
 * only place entries are defined, so a new sound needs both its enum value and an entry there.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Domain.Model;
using Domain.Repository;
using Sound;

namespace Data
{
    /// <summary>
    /// Nothing is read from disk or the network: an identifier that has no entry in
    /// LoadSoundConfigs stays unresolvable at runtime until an entry is added there.
    /// </summary>
    public class SoundConfigRepository : ISoundConfigRepository
    {
        /// <summary>
        /// Lookup table behind Get. Each key maps to one configuration, so a key written twice in
        /// the initializer keeps only the value written last.
        /// </summary>
        private readonly Dictionary<SoundsId, SoundConfig> _soundConfigs;
        /// <summary>
        /// Read-only wrapper over a list copied from the dictionary values and built once, so
        /// GetAll never allocates. Because it is a separate list it would not follow later changes
        /// to the dictionary, and the class makes none.
        /// </summary>
        private readonly ReadOnlyCollection<SoundConfig> _soundConfigsAsList;

        /// <summary>
        /// Runs the whole load synchronously. Constructing the repository costs one dictionary
        /// build and one list copy, and there is no lazy path.
        /// </summary>
        public SoundConfigRepository()
        {
            // LoadSoundConfigs returns a brand-new dictionary, so this field holds the only
            // reference to it and no caller can reach it except through Get.
            _soundConfigs = LoadSoundConfigs();
            // The list must be copied only after the dictionary is complete. ToList takes that
            // snapshot and AsReadOnly wraps it so callers cannot add, remove or replace entries.
            // The SoundConfig objects themselves are the same instances the dictionary holds.
            _soundConfigsAsList = _soundConfigs.Values.ToList().AsReadOnly();
        }

        /// <summary>
        /// Returns the same collection instance on every call. Its order follows the dictionary's
        /// value enumeration, which Dictionary does not document, so callers should not treat it as
        /// sorted or as declaration order.
        /// </summary>
        public ReadOnlyCollection<SoundConfig> GetAll()
        {
            // No copy is made per call; every holder sees exactly the configurations loaded at
            // construction.
            return _soundConfigsAsList;
        }

        /// <summary>
        /// Looks up one configuration through the dictionary indexer rather than TryGetValue, so
        /// there is no fallback value.
        /// </summary>
        public SoundConfig Get(SoundsId soundId)
        {
            // An identifier with no entry in LoadSoundConfigs makes the indexer throw
            // KeyNotFoundException. Callers that may pass such an identifier must catch the
            // exception or check GetAll first.
            return _soundConfigs[soundId];
        }

        /// <summary>
        /// Declares every sound as one dictionary entry: a file name, an identifier and,
        /// optionally, a SoundActions value and further playback arguments. Entries that pass only
        /// the name and identifier get whatever defaults the SoundConfig constructor declares.
        /// </summary>
        private Dictionary<SoundsId, SoundConfig> LoadSoundConfigs()
        {
            // Index-initializer syntax assigns through the indexer, so a repeated key overwrites
            // the earlier value instead of throwing; HitRobot appears twice and ends up with the
            // later Hit_troop_SFX entry. Several identifiers share one file, for example SpawnOil,
            // SpawnFire, SpawnBomb and DealCardAction all use Spawn_troop_SFX, so they sound alike
            // but can still be addressed separately. Five entries set loop: true: the three arena
            // tracks, MenuSong and OpenChestWait. Gameplay is the only entry using
            // SoundActions.Replace, and it passes its last two arguments positionally.
            return new Dictionary<SoundsId, SoundConfig>
            {
                  [SoundsId.UiAccept] = new SoundConfig("Accept_SFX", SoundsId.UiAccept),
                  [SoundsId.UiNotAllowed] = new SoundConfig("Action_not_allowed_SFX", SoundsId.UiNotAllowed),
                  [SoundsId.UiCancel] = new SoundConfig("Cancel_SFX", SoundsId.UiCancel),
                  [SoundsId.UiLose] = new SoundConfig("Loose_splash_SFX", SoundsId.UiLose),
                  [SoundsId.UiPressButton] = new SoundConfig("Press_button_SFX", SoundsId.UiPressButton),
                  [SoundsId.SpawnOil] = new SoundConfig("Spawn_troop_SFX", SoundsId.SpawnOil,
                                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.SpawnMissile] = new SoundConfig("Missile_launch_hit_SFX", SoundsId.SpawnMissile,
                                                      SoundActions.IgnoreIfPlaying),
                  [SoundsId.SpawnFire] = new SoundConfig("Spawn_troop_SFX", SoundsId.SpawnFire,
                                                      SoundActions.IgnoreIfPlaying),
                  [SoundsId.SpawnBomb] = new SoundConfig("Spawn_troop_SFX", SoundsId.SpawnBomb,
                                                      SoundActions.IgnoreIfPlaying),
                  [SoundsId.SpawnUnit] = new SoundConfig("Spawn_SFX", SoundsId.SpawnUnit,
                                                            SoundActions.IgnoreIfPlaying),


                  [SoundsId.UiSwitchTab] = new SoundConfig("Switch_tab_SFX", SoundsId.UiSwitchTab),

                  [SoundsId.GameplayTrainingArena] = new SoundConfig("Turbo_gameplay", SoundsId.GameplayTrainingArena, SoundActions.IgnoreIfPlaying, loop: true),

                  [SoundsId.GameplayStadiumArena] = new SoundConfig("Tackle_Tom_Arena", SoundsId.GameplayStadiumArena, SoundActions.IgnoreIfPlaying, loop: true),

                  [SoundsId.GameplayToyArena] = new SoundConfig("Toy_arena_loop", SoundsId.GameplayToyArena, SoundActions.IgnoreIfPlaying, loop: true),

                  [SoundsId.MenuSong] = new SoundConfig("Turbo_menu_loop", SoundsId.MenuSong, SoundActions.IgnoreIfPlaying, loop:true),

                  [SoundsId.UiWin] = new SoundConfig("Win_splash_SFX", SoundsId.UiWin, SoundActions.IgnoreIfPlaying),

                  

                  [SoundsId.HitRobot] = new SoundConfig("PH_hit_robot", SoundsId.HitRobot, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackBubbles] = new SoundConfig("PH_attack_bubbles", SoundsId.AttackBubbles, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackGeneric1] = new SoundConfig("PH_attack_generic1", SoundsId.AttackGeneric1, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackGrenade] = new SoundConfig("PH_attack_grenade", SoundsId.AttackGrenade, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackRobot] = new SoundConfig("PH_attack_robot", SoundsId.AttackRobot, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackScifi] = new SoundConfig("PH_attack_scifi", SoundsId.AttackScifi, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackSoft] = new SoundConfig("PH_attack_soft", SoundsId.AttackSoft, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackSword] = new SoundConfig("PH_attack_sword", SoundsId.AttackSword, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackWip] = new SoundConfig("PH_attack_wip", SoundsId.AttackWip, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackWoosh] = new SoundConfig("PH_attack_woosh", SoundsId.AttackWoosh, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackZap] = new SoundConfig("PH_attack_zap", SoundsId.AttackZap, SoundActions.IgnoreIfPlaying),
                  [SoundsId.Beep] = new SoundConfig("PH_beep", SoundsId.Beep, SoundActions.IgnoreIfPlaying),

                  [SoundsId.DomeExplosion] = new SoundConfig("Tower_destruction_SFX", SoundsId.DomeExplosion, SoundActions.IgnoreIfPlaying),
                  
                  [SoundsId.HitBoy] = new SoundConfig("Hit_troop_SFX", SoundsId.HitBoy, SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitCreature] = new SoundConfig("Hit_troop_SFX", SoundsId.HitCreature,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitCreature2] = new SoundConfig("Hit_troop_SFX", SoundsId.HitCreature2,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitGhost] = new SoundConfig("Hit_troop_SFX", SoundsId.HitGhost,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitGirl] = new SoundConfig("Hit_troop_SFX", SoundsId.HitGirl,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitGrunt] = new SoundConfig("Hit_troop_SFX", SoundsId.HitGrunt,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitMale] = new SoundConfig("Hit_troop_SFX", SoundsId.HitMale,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitMonster] = new SoundConfig("Hit_troop_SFX", SoundsId.HitMonster,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.HitRobot] = new SoundConfig("Hit_troop_SFX", SoundsId.HitRobot,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.CrownFree] = new SoundConfig("Crown_free_SFX", SoundsId.CrownFree,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.KillTroop] = new SoundConfig("Kill_troop_SFX", SoundsId.KillTroop,
                                                SoundActions.IgnoreIfPlaying),

                  [SoundsId.OpenChestWait] = new SoundConfig("Open_crate_A_SFX", SoundsId.OpenChestWait,
                                                SoundActions.IgnoreIfPlaying, loop: true),
                  
                  [SoundsId.OpenChestAction] = new SoundConfig("Open_crate_B_SFX", SoundsId.OpenChestAction,
                                                SoundActions.IgnoreIfPlaying),
                  
                  [SoundsId.OpenChestCardAppears] = new SoundConfig("Open_crate_C_SFX", SoundsId.OpenChestCardAppears,
                                                SoundActions.IgnoreIfPlaying),

                  [SoundsId.AnswersAppears] = new SoundConfig("Question_appears_SFX", SoundsId.AnswersAppears,SoundActions.IgnoreIfPlaying),

                  [SoundsId.RightAnswer] = new SoundConfig("Right_answer_SFX", SoundsId.RightAnswer, SoundActions.IgnoreIfPlaying),

                  [SoundsId.WrongAnswer] = new SoundConfig("Wrong_answer_SFX", SoundsId.WrongAnswer, SoundActions.IgnoreIfPlaying),

                  [SoundsId.CardDropAccepted] = new SoundConfig("PH_card_drop_accepted", SoundsId.CardDropAccepted, SoundActions.IgnoreIfPlaying),
                  [SoundsId.CardDropCanceled] = new SoundConfig("PH_card_drop_canceled", SoundsId.CardDropCanceled, SoundActions.IgnoreIfPlaying),
                  [SoundsId.CardReady] = new SoundConfig("PH_card_ready", SoundsId.CardReady, SoundActions.IgnoreIfPlaying),
                  [SoundsId.SmallExplosion] = new SoundConfig("Small_explotion_SFX", SoundsId.SmallExplosion, SoundActions.IgnoreIfPlaying),
                  [SoundsId.BigExplosion] = new SoundConfig("Big_explotion_SFX", SoundsId.BigExplosion, SoundActions.IgnoreIfPlaying),
                  [SoundsId.ProjectileExplosion] = new SoundConfig("Missile_hit_tower_SFX", SoundsId.ProjectileExplosion,
                                                        SoundActions.IgnoreIfPlaying),

                  
                  [SoundsId.SplashFanfare] = new SoundConfig("Turbo_splash", SoundsId.SplashFanfare,
                                                SoundActions.IgnoreIfPlaying),
                  [SoundsId.GarvotorFanfare] = new SoundConfig("eterlogo_dolby", SoundsId.GarvotorFanfare,
                                                SoundActions.IgnoreIfPlaying),

                  [SoundsId.UnitLevelUp] = new SoundConfig("Level_up_units_SFX", SoundsId.UnitLevelUp),

                  [SoundsId.PlayerLevelUp] = new SoundConfig("Win_splash_SFX", SoundsId.PlayerLevelUp, SoundActions.IgnoreIfPlaying),

                  [SoundsId.OnLane] = new SoundConfig("Switch_tab_SFX", SoundsId.OnLane, SoundActions.IgnoreIfPlaying),

                  [SoundsId.AttackBaroness] = new SoundConfig("Baroness_attack_SFX", SoundsId.AttackBaroness, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackBrenda] = new SoundConfig("Brenda_attack_SFX", SoundsId.AttackBrenda, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackChanko] = new SoundConfig("Chanko_attack_SFX", SoundsId.AttackChanko, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackDangerhood] = new SoundConfig("Dangerhood_attack_SFX", SoundsId.AttackDangerhood, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackDrTox] = new SoundConfig("DrTox_attack_SFX", SoundsId.AttackDrTox, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackHelmut] = new SoundConfig("Helmut_attack_SFX", SoundsId.AttackHelmut, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackMasterDecibel] = new SoundConfig("MaestroDeSibel_attack_SFX", SoundsId.AttackMasterDecibel, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackRocksane] = new SoundConfig("Rocksanne_attack_SFX", SoundsId.AttackRocksane, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackSharky] = new SoundConfig("Sharky_attack_SFX", SoundsId.AttackSharky, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackTackleTom] = new SoundConfig("Tom_hit_SFX", SoundsId.AttackTackleTom, SoundActions.IgnoreIfPlaying),
                  [SoundsId.AttackWipchenko] = new SoundConfig("Wipchenko_attack_SFX", SoundsId.AttackWipchenko, SoundActions.IgnoreIfPlaying),

                  [SoundsId.SplatDrTox] = new SoundConfig("DrTox_splat_SFX", SoundsId.SplatDrTox, SoundActions.IgnoreIfPlaying),
                  [SoundsId.SummonGraverody] = new SoundConfig("Graverody_summon_SFX", SoundsId.SummonGraverody, SoundActions.IgnoreIfPlaying),
                  [SoundsId.MissileLaunch] = new SoundConfig("Missile_launch_hit_SFX", SoundsId.MissileLaunch, SoundActions.IgnoreIfPlaying),
                  
                  [SoundsId.WalkBrenda] = new SoundConfig("Brenda_walk_loop_SFX", SoundsId.WalkBrenda, SoundActions.IgnoreIfPlaying),
                  
                  [SoundsId.RunTackleTom] = new SoundConfig("Tom_run_loop_SFX", SoundsId.RunTackleTom, SoundActions.IgnoreIfPlaying),
                  
                  [SoundsId.DomeHit] = new SoundConfig("Hit_tower_SFX", SoundsId.RunTackleTom, SoundActions.IgnoreIfPlaying),

               

                  [SoundsId.LevelExplanationOkButton] = new SoundConfig("Level_explanation_ok_SFX", SoundsId.LevelExplanationOkButton),
                  [SoundsId.CardFlipAction] = new SoundConfig("Card_flip_SFX", SoundsId.CardFlipAction),
                  [SoundsId.DealCardAction] = new SoundConfig("Spawn_troop_SFX", SoundsId.DealCardAction),
                  [SoundsId.CategorySelected] = new SoundConfig("Category_button_SFX", SoundsId.CategorySelected),
                  [SoundsId.LoseBattle] = new SoundConfig("Action_not_allowed_SFX", SoundsId.LoseBattle),
                  [SoundsId.WinBattle] = new SoundConfig("Level_win_SFX", SoundsId.WinBattle),
                  [SoundsId.RouletteTick] = new SoundConfig("Roulette_tick_SFX", SoundsId.RouletteTick),
                  [SoundsId.RoulleteStartButton] = new SoundConfig("Level_explanation_ok_SFX", SoundsId.RoulleteStartButton),
                  
                  [SoundsId.CollectReward] = new SoundConfig("Collect_reward_SFX", SoundsId.CollectReward),
                  [SoundsId.CancelLevel] = new SoundConfig("Cancel_SFX", SoundsId.CancelLevel),
                  [SoundsId.DeckUpgradeButton] = new SoundConfig("Action_not_allowed_SFX", SoundsId.DeckUpgradeButton),
                  [SoundsId.DeckUseButton] = new SoundConfig("Deck_use_button_SFX", SoundsId.DeckUseButton),
                  [SoundsId.PowerUpActivation] = new SoundConfig("Powerup_button_SFX", SoundsId.PowerUpActivation),

                  [SoundsId.LevelExplanationPopup] = new SoundConfig("Level_explanation_pop_up_SFX", SoundsId.LevelExplanationPopup),
                  [SoundsId.PowerUpIconIn] = new SoundConfig("Powerup_in_SFX", SoundsId.PowerUpIconIn),
                  [SoundsId.PowerUpIconOut] = new SoundConfig("Powerup_out_SFX", SoundsId.PowerUpIconOut),
                  

                  [SoundsId.Gameplay] = new SoundConfig("Turbo_adventures_gameplay_music", SoundsId.Gameplay, SoundActions.Replace, 1f, true)
            };
        }
    }
}
