-- Schema and sample rows for the restaurant program; loaded once by db/start.sh.

CREATE TABLE hall (
    hall_id      SERIAL PRIMARY KEY,
    name         VARCHAR(100) NOT NULL
);

CREATE TABLE dining_table (
    table_id     SERIAL PRIMARY KEY,
    hall_id      INTEGER NOT NULL REFERENCES hall(hall_id),
    table_number INTEGER NOT NULL,
    seats        INTEGER NOT NULL,
    is_active    BOOLEAN NOT NULL DEFAULT true
);

CREATE TABLE position (
    position_id  SERIAL PRIMARY KEY,
    title        VARCHAR(100) NOT NULL
);

CREATE TABLE employee (
    employee_id  SERIAL PRIMARY KEY,
    position_id  INTEGER NOT NULL REFERENCES position(position_id),
    first_name   VARCHAR(50) NOT NULL,
    last_name    VARCHAR(50) NOT NULL,
    middle_name  VARCHAR(50),
    phone        VARCHAR(20),
    email        VARCHAR(100),
    hire_date    DATE NOT NULL,
    salary       NUMERIC(10,2) NOT NULL,
    is_active    BOOLEAN NOT NULL DEFAULT true
);

CREATE TABLE client (
    client_id    SERIAL PRIMARY KEY,
    first_name   VARCHAR(50) NOT NULL,
    last_name    VARCHAR(50) NOT NULL
);

CREATE TABLE dish_category (
    category_id  SERIAL PRIMARY KEY,
    name         VARCHAR(100) NOT NULL
);

CREATE TABLE dish (
    dish_id       SERIAL PRIMARY KEY,
    category_id   INTEGER NOT NULL REFERENCES dish_category(category_id),
    name          VARCHAR(100) NOT NULL,
    description   TEXT,
    price         NUMERIC(10,2) NOT NULL,
    weight_g      INTEGER,
    cook_time_min INTEGER,
    is_available  BOOLEAN NOT NULL DEFAULT true
);

CREATE TABLE "order" (
    order_id      SERIAL PRIMARY KEY,
    table_id      INTEGER NOT NULL REFERENCES dining_table(table_id),
    employee_id   INTEGER NOT NULL REFERENCES employee(employee_id),
    client_id     INTEGER REFERENCES client(client_id),
    opened_at     TIMESTAMP NOT NULL DEFAULT now(),
    closed_at     TIMESTAMP,
    status        VARCHAR(20) NOT NULL,
    discount_pct  NUMERIC(5,2) NOT NULL DEFAULT 0,
    total_amount  NUMERIC(10,2) NOT NULL DEFAULT 0
);

CREATE TABLE order_item (
    order_item_id SERIAL PRIMARY KEY,
    order_id      INTEGER NOT NULL REFERENCES "order"(order_id),
    dish_id       INTEGER NOT NULL REFERENCES dish(dish_id),
    quantity      INTEGER NOT NULL,
    unit_price    NUMERIC(10,2) NOT NULL,
    notes         TEXT,
    status        VARCHAR(20) NOT NULL
);

CREATE TABLE payment (
    payment_id    SERIAL PRIMARY KEY,
    order_id      INTEGER NOT NULL REFERENCES "order"(order_id),
    amount        NUMERIC(10,2) NOT NULL,
    method        VARCHAR(20) NOT NULL,
    paid_at       TIMESTAMP NOT NULL DEFAULT now()
);

CREATE TABLE reservation (
    reservation_id SERIAL PRIMARY KEY,
    table_id       INTEGER NOT NULL REFERENCES dining_table(table_id),
    client_id      INTEGER REFERENCES client(client_id),
    employee_id    INTEGER REFERENCES employee(employee_id),
    reserved_at    TIMESTAMP NOT NULL,
    duration_min   INTEGER NOT NULL,
    guests_count   INTEGER NOT NULL,
    status         VARCHAR(20) NOT NULL,
    notes          TEXT,
    created_at     TIMESTAMP NOT NULL DEFAULT now()
);

CREATE TABLE supplier (
    supplier_id  SERIAL PRIMARY KEY,
    name         VARCHAR(100) NOT NULL
);

CREATE TABLE ingredient (
    ingredient_id SERIAL PRIMARY KEY,
    supplier_id   INTEGER REFERENCES supplier(supplier_id),
    name          VARCHAR(100) NOT NULL,
    unit          VARCHAR(20) NOT NULL,
    stock_qty     NUMERIC(10,3) NOT NULL,
    min_stock     NUMERIC(10,3) NOT NULL
);

-- An order's total is the sum of its lines that are not cancelled, less its discount.
CREATE FUNCTION order_total_refresh() RETURNS trigger AS $$
DECLARE
    v_order_id INTEGER := CASE WHEN TG_OP = 'DELETE' THEN OLD.order_id ELSE NEW.order_id END;
BEGIN
    UPDATE "order" o SET total_amount = ROUND(
        COALESCE((SELECT SUM(oi.quantity * oi.unit_price) FROM order_item oi
                  WHERE oi.order_id = v_order_id AND oi.status <> 'cancelled'), 0)
        * (100 - o.discount_pct) / 100, 2)
    WHERE o.order_id = v_order_id;
    RETURN NULL;
END;
$$ LANGUAGE plpgsql;

CREATE TRIGGER order_item_total AFTER INSERT OR UPDATE OR DELETE ON order_item
    FOR EACH ROW EXECUTE FUNCTION order_total_refresh();

-- Sample rows
INSERT INTO hall(name) VALUES ('Основной зал'), ('Веранда');
INSERT INTO dining_table(hall_id, table_number, seats) VALUES
    (1, 1, 2), (1, 2, 4), (1, 3, 4), (1, 4, 6), (2, 1, 2), (2, 2, 4);

INSERT INTO position(title) VALUES ('Официант'), ('Повар'), ('Администратор');
INSERT INTO employee(position_id, first_name, last_name, middle_name, phone, email, hire_date, salary) VALUES
    (1, 'Анна', 'Иванова', 'Сергеевна', '+7 900 111-22-33', 'ivanova@restaurant.local', '2023-03-01', 45000),
    (1, 'Пётр', 'Смирнов', NULL, '+7 900 222-33-44', NULL, '2024-06-15', 42000),
    (2, 'Олег', 'Кузнецов', 'Игоревич', '+7 900 333-44-55', NULL, '2022-09-10', 60000),
    (3, 'Мария', 'Попова', NULL, NULL, 'popova@restaurant.local', '2021-01-20', 70000);

INSERT INTO client(first_name, last_name) VALUES ('Игорь', 'Соколов'), ('Елена', 'Морозова');

INSERT INTO dish_category(name) VALUES ('Супы'), ('Салаты'), ('Горячее'), ('Напитки');
INSERT INTO dish(category_id, name, description, price, weight_g, cook_time_min) VALUES
    (1, 'Борщ', 'Со сметаной и чесночными пампушками', 350, 300, 15),
    (1, 'Солянка', 'Мясная сборная', 390, 300, 15),
    (2, 'Цезарь', 'С курицей и пармезаном', 420, 250, 10),
    (2, 'Оливье', NULL, 290, 200, 5),
    (3, 'Бефстроганов', 'С картофельным пюре', 590, 350, 25),
    (3, 'Судак на гриле', 'С овощами', 650, 300, 20),
    (4, 'Морс клюквенный', NULL, 150, 300, NULL),
    (4, 'Чай чёрный', 'Чайник', 200, 500, NULL);

INSERT INTO supplier(name) VALUES ('Овощная база'), ('Мясной двор');
INSERT INTO ingredient(supplier_id, name, unit, stock_qty, min_stock) VALUES
    (1, 'Картофель', 'кг', 40, 20),
    (1, 'Свёкла', 'кг', 3, 10),
    (2, 'Говядина', 'кг', 15, 10),
    (NULL, 'Соль', 'кг', 5, 2);
