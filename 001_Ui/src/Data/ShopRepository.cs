/*
 * Loads the shop catalogue once through the REST client, turning each product response into a
 * Product that goes into one of four category lists and a lookup by code. Later fetches return the
 * cached count without a request, and the getters only return products after FetchAllProducts has
 * succeeded. Purchases, whether a store purchase or a catalogue product code, are sent with the
 * current user's ID and session and mapped to a PurchaseResult.
 */
using Assets.Scripts.Data.Client;
using Assets.Scripts.Domain.Repository;
using Data.Model.Requests;
using Data.Model.Responses;
using Domain.Mapper;
using Domain.Model.Shop;
using Domain.Repository;
using Garvotor.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UniRx;

namespace Data
{
    public class ShopRepository : IShopRepository
    {
        private readonly ITurboRestClient _turboRestClient;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Filled as a side effect of CreateProduct; its count doubles as the loaded test in
        /// FetchAllProducts.
        /// </summary>
        private readonly Dictionary<string, Product> _allProductByCode = new Dictionary<string, Product>();
        private readonly IMapper<PurchaseResponse, PurchaseResult> _mapper;
        private List<Product> _offerProducts = new List<Product>();
        private List<Product> _chestProducts = new List<Product>();
        private List<Product> _coinProducts = new List<Product>();
        private List<Product> _startPackProducts = new List<Product>();

        public ShopRepository(ITurboRestClient turboRestClient,
            IUserRepository userRepository,
            IMapper<PurchaseResponse, PurchaseResult> mapper)
        {
            _turboRestClient = turboRestClient;
            _userRepository = userRepository;
            _mapper = mapper;
        }

        public IObservable<int> FetchAllProducts()
        {
            var user = _userRepository.Get();
            // The test runs when this method is called, so a call made before an earlier response
            // arrives still requests the catalogue, and an empty catalogue is requested every
            // time.
            return _allProductByCode.Count > 0
                ? Observable.Return(_allProductByCode.Count)
                : _turboRestClient.GetAllProducts(user.UserId, user.SessionId).Select(OnAllProductReceived);
        }

        private int OnAllProductReceived(AllProductResponse allProductResponse)
        {
            _chestProducts =
                allProductResponse.chestProducts.Select(CreateProduct).ToList();
            _coinProducts =
                allProductResponse.coinsProducts.Select(CreateProduct).ToList();
            _offerProducts =
                allProductResponse.offerProducts.Select(CreateProduct).ToList();
            _startPackProducts =
                allProductResponse.startPackProducts.Select(CreateProduct).ToList();
            // The index count covers all four categories, matching what the cached branch emits.
            return _allProductByCode.Count;
        }

        private Product CreateProduct(ProductResponse productResponse)
        {
            var productCode = productResponse.code;
            // Parsing ignores case; an unknown currency name makes Enum.Parse throw
            // ArgumentException.
            var costType = (CostType)Enum.Parse(typeof(CostType), productResponse.currencyType, true);
            var amount = productResponse.amount;
            var itemsMetaData = CreateItems(productResponse);

            var product = new Product(productCode, costType, amount, itemsMetaData);
            // Dictionary.Add throws for a code already present, whether it repeats within one
            // response or was kept from an earlier load.
            _allProductByCode.Add(productCode, product);
            return product;
        }

        private List<ProductItem> CreateItems(ProductResponse productResponse)
        {
            return productResponse.itemResponses.Select(CreateItem).ToList();
        }

        private ProductItem CreateItem(ItemResponse itemResponse)
        {
            var itemType = EnumParser<ProductItemType>.EnumParseIgnoreCase(itemResponse.itemType);
            IItemMetaData itemMetaData;

            // Only coin items are supported; any other type throws ArgumentException.
            if (itemType == ProductItemType.Coin)
            {
                // serializedItem holds a JSON string that is parsed into the coin metadata.
                var metaData = Garvotor.Json.JsonUtils.ToObject<CoinMetaDataResponse>(itemResponse.serializedItem);
                itemMetaData = new CoinMetaData(metaData.amount);
            }
            else
                throw new ArgumentException("ItemType not supported");

            return new ProductItem(itemResponse.code,
                itemResponse.amount,
                itemType,
                itemMetaData);
        }

        public Product GetShopProductByCode(string productCode)
        {
            // The indexer throws KeyNotFoundException for a code that was not loaded.
            return _allProductByCode[productCode];
        }

        public List<Product> GetOfferProducts()
        {
            // Returns the stored list itself, which stays empty until a fetch succeeds.
            return _offerProducts;
        }

        public List<Product> GetStartPackProducts()
        {
            return _startPackProducts;
        }

        public List<Product> GetCoinProducts()
        {
            return _coinProducts;
        }

        public List<Product> GetChestProducts()
        {
            return _chestProducts;
        }

        public IObservable<PurchaseResult> BuyIapProduct(IapPurchase purchase)
        {
            var user = _userRepository.Get();
            var userId = user.UserId;
            var sessionId = user.SessionId;

            var request = new PurchaseOrderRequest
            {
                transactionId = purchase.TransactionId,
                payload = purchase.Payload,
                productId = purchase.ProductId
            };
            // The injected mapper turns the server response into a PurchaseResult.
            return _turboRestClient.BuyIapProduct(userId, sessionId, request)
                .Select(response => _mapper.Map(response));
        }

        public IObservable<PurchaseResult> BuyProduct(string productId)
        {
            var user = _userRepository.Get();
            var userId = user.UserId;
            var sessionId = user.SessionId;

            // The productId argument is sent as the request's productCode.
            var request = new PurchaseTurboProductRequest
            {
                productCode = productId,
            };
            return _turboRestClient.BuyTurboProduct(userId, sessionId, request)
                .Select(response => _mapper.Map(response));
        }
    }
}
